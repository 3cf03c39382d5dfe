/*
 * Holds the settings record for an Elmish-style actor, shared default function objects, and the
 * private start-up and action-running steps. StartUpFunc captures the components and the persist
 * flag, and its Invoke hands them, with the Akkling actor, to startUp. startUp gets the starting
 * state and first action for the actor's own reference and chooses a hydrate function by the
 * persist flag. It then runs that first action with isInit true from initActionState: a None
 * result stops the actor, and otherwise SimplePersist.start takes over. handleActions threads one
 * ActionState through a sequence of actions, and handleMessages passes state and ActionState as a
 * single tuple to SimplePersist.watchForRestart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Akka.Actor;
using Akka.Event;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Core;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace TORRETO.AkkaUtilities;

public static partial class ElmishActor
{
    public partial class Action<internalMsg, externalMsg, createActor>
    {
        internal partial class SendMessageDebugTypeProxy
        {
            /// <summary>
            /// Re-exposes the ISendMessage payload of the wrapped case as Item, so a debugger shows
            /// the payload rather than the raw field.
            /// </summary>
            [DebuggerNonUserCode()] public ISendMessage Item { get => this._obj.item; }
        }

        /// <summary>
        /// Debugger view of a SendInternalMessageToSelf case: the wrapped case is hidden by
        /// DebuggerBrowsable.Never, so only its internalMsg payload shows, under Item.
        /// </summary>
        [SpecialName]
        internal class SendInternalMessageToSelfDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal SendInternalMessageToSelf _obj;
            /// <summary>
            /// DynamicDependency asks the trimmer to keep the public and non-public fields and
            /// properties of Action&lt;,,&gt; whenever this constructor is kept, because Item reads
            /// them through _obj.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public SendInternalMessageToSelfDebugTypeProxy(SendInternalMessageToSelf obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public internalMsg Item { get => this._obj.item; }
        }

        /// <summary>
        /// Same pattern as the internal-message proxy, but the payload shown is of the externalMsg
        /// type.
        /// </summary>
        [SpecialName]
        internal class SendExternalMessageToSelfDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal SendExternalMessageToSelf _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public SendExternalMessageToSelfDebugTypeProxy(SendExternalMessageToSelf obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public externalMsg Item { get => this._obj.item; }
        }

        /// <summary>
        /// Shows the IActorRef carried by a Monitor case as Item.
        /// </summary>
        [SpecialName]
        internal class MonitorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Monitor _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public MonitorDebugTypeProxy(Monitor obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public IActorRef Item { get => this._obj.item; }
        }

        /// <summary>
        /// Shows the IActorRef carried by a Demonitor case as Item.
        /// </summary>
        [SpecialName]
        internal class DemonitorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Demonitor _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public DemonitorDebugTypeProxy(Demonitor obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public IActorRef Item { get => this._obj.item; }
        }

        /// <summary>
        /// Shows the three StartTimer fields in order: the TimeSpan, the internalMsg and an
        /// optional TimerId. A null Item3 is F# None.
        /// </summary>
        [SpecialName]
        internal class StartTimerDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StartTimer _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public StartTimerDebugTypeProxy(StartTimer obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public TimeSpan Item1 { get => this._obj.item1; }
            [DebuggerNonUserCode()] public internalMsg Item2 { get => this._obj.item2; }
            [DebuggerNonUserCode()] public FSharpOption<TimerId> Item3 { get => this._obj.item3; }
        }

        /// <summary>
        /// Shows the TimerId carried by a CancelTimer case.
        /// </summary>
        [SpecialName]
        internal class CancelTimerDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal CancelTimer _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public CancelTimerDebugTypeProxy(CancelTimer obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public TimerId Item { get => this._obj.item; }
        }

        /// <summary>
        /// Shows the payload of a CreateActor case, typed by the createActor parameter.
        /// </summary>
        [SpecialName]
        internal class CreateActorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal CreateActor _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public CreateActorDebugTypeProxy(CreateActor obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public createActor Item { get => this._obj.item; }
        }

        /// <summary>
        /// Shows the ISendMessage carried by an OnStopSendMessage case.
        /// </summary>
        [SpecialName]
        internal class OnStopSendMessageDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal OnStopSendMessage _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Action<,,>)), DebuggerNonUserCode()] public OnStopSendMessageDebugTypeProxy(OnStopSendMessage obj) { this._obj = obj; }
            [DebuggerNonUserCode()] public ISendMessage Item { get => this._obj.item; }
        }
    }

    /// <summary>
    /// Immutable settings record: each field is set once in the constructor and read through
    /// get-only properties. The function fields are curried FSharpFunc chains, so callers apply
    /// them one argument at a time with Invoke.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Props<state, intMsg, extMsg, T3>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal IActorRefFactory _parent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string _name;
        /// <summary>
        /// Takes an untyped actor reference and yields the starting state paired with an Action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Tuple<state, Action<intMsg, extMsg, T3>>> _init;
        /// <summary>
        /// Curried: the current state is applied first, then a Msg over the internal and external
        /// message types, giving the next state and an Action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<state, FSharpFunc<Msg<intMsg, extMsg>, Tuple<state, Action<intMsg, extMsg, T3>>>> _update;
        /// <summary>
        /// Curried over a factory, a typed reference for external messages and a T3 value; the
        /// final result is an intMsg.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<IActorRefFactory, FSharpFunc<Akkling.ActorRefs.IActorRef<extMsg>, FSharpFunc<T3, intMsg>>> _createActor;
        /// <summary>
        /// Maps an untyped message to an optional intMsg; a null result is F# None, which is what
        /// NoMapMessageFunc always returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<object, FSharpOption<intMsg>> _mapMessage;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal bool _persist;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IActorRefFactory parent { [DebuggerNonUserCode()] get => this._parent; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string name { [DebuggerNonUserCode()] get => this._name; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Tuple<state, Action<intMsg, extMsg, T3>>> init { [DebuggerNonUserCode()] get => this._init; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<state, FSharpFunc<Msg<intMsg, extMsg>, Tuple<state, Action<intMsg, extMsg, T3>>>> update { [DebuggerNonUserCode()] get => this._update; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<IActorRefFactory, FSharpFunc<Akkling.ActorRefs.IActorRef<extMsg>, FSharpFunc<T3, intMsg>>> createActor { [DebuggerNonUserCode()] get => this._createActor; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpFunc<object, FSharpOption<intMsg>> mapMessage { [DebuggerNonUserCode()] get => this._mapMessage; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public bool persist { [DebuggerNonUserCode()] get => this._persist; }

        /// <summary>
        /// Stores the arguments as given, with no null or empty checks, so a null name or function
        /// is kept until something uses it.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Props<,,,>))]
        public Props(IActorRefFactory parent, string name, FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Tuple<state, Action<intMsg, extMsg, T3>>> init, FSharpFunc<state, FSharpFunc<Msg<intMsg, extMsg>, Tuple<state, Action<intMsg, extMsg, T3>>>> update, FSharpFunc<IActorRefFactory, FSharpFunc<Akkling.ActorRefs.IActorRef<extMsg>, FSharpFunc<T3, intMsg>>> createActor, FSharpFunc<object, FSharpOption<intMsg>> mapMessage, bool persist)
        {
            this._parent = parent;
            this._name = name;
            this._init = init;
            this._update = update;
            this._createActor = createActor;
            this._mapMessage = mapMessage;
            this._persist = persist;
        }

        public override string ToString()
        {
            // The %+A pattern prints the record through F# formatting, with field names alongside
            // their values.
            return
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Props<state, intMsg, extMsg, T3>, string>, Unit, string, string
                        , Props<state, intMsg, extMsg, T3>>("%+A")
                ).Invoke(this);
        }
    }

    /// <summary>
    /// Two-argument closure on the optimized base class, so both leading arguments arrive in one
    /// Invoke call. It keeps no state, so the single static Instance can be shared.
    /// </summary>
    [Serializable]
    internal sealed class NoNewActorsFunc<b, c, d> : OptimizedClosures.FSharpFunc<IActorRefFactory, Akkling.ActorRefs.IActorRef<c>, FSharpFunc<d, b>>
    {
        internal static readonly NoNewActorsFunc<b, c, d> Instance = new NoNewActorsFunc<b, c, d>();
        [DebuggerNonUserCode()] internal NoNewActorsFunc() { }
        /// <summary>
        /// The factory and typed reference are forwarded to ElmishActor.noNewActors; its result is
        /// returned as the remaining function from d to b.
        /// </summary>
        public override FSharpFunc<d, b> Invoke(IActorRefFactory a, Akkling.ActorRefs.IActorRef<c> f) => ElmishActor.noNewActors<IActorRefFactory, Akkling.ActorRefs.IActorRef<c>, FSharpFunc<d, b>>(a, f);
    }

    /// <summary>
    /// Default message mapper: Invoke ignores its input and returns null, which is F# None, so no
    /// untyped message is turned into an intMsg. It holds no state, so one static Instance is
    /// shared.
    /// </summary>
    [Serializable]
    internal sealed class NoMapMessageFunc<b> : FSharpFunc<object, FSharpOption<b>>
    {
        internal static readonly NoMapMessageFunc<b> Instance = new NoMapMessageFunc<b>();
        [DebuggerNonUserCode()] internal NoMapMessageFunc() { }
        public override FSharpOption<b> Invoke(object a) => null;
    }

    /// <summary>
    /// Closure that captures the components and the persist flag at construction and defers all
    /// work to startUp until it is invoked with an Actor&lt;object&gt;.
    /// </summary>
    [Serializable]
    internal sealed class StartUpFunc<state, intMsg, extMsg, createActor> : FSharpFunc<Akkling.Actors.Actor<object>, Akkling.Actors.Effect<object>>
    {
        public Private.Components<state, intMsg, extMsg, createActor> comps;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool persist;
        [DebuggerNonUserCode()] internal StartUpFunc(Private.Components<state, intMsg, extMsg, createActor> comps, bool persist) { this.comps = comps; this.persist = persist; }
        public override Akkling.Actors.Effect<object> Invoke(Akkling.Actors.Actor<object> actor) => Private.startUp<state, intMsg, extMsg, createActor>(persist, comps, actor);
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Private
    {
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class ActionState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal ulong kk;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpList<Tuple<TimerId, ulong, Akka.Actor.ICancelable>> kl;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpList<FSharpFunc<Unit, Unit>> km;
        }

        /// <summary>
        /// Starting ActionState that startUp passes to handleAction along with the first action.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static ActionState initActionState
        {
            [DebuggerNonUserCode]
            get => ElmishActor.ld;
        }

        /// <summary>
        /// Runs the actions in order, feeding the ActionState returned by each one into the next;
        /// an empty sequence gives Some with curState unchanged. Example: for actions A, B and C,
        /// where A returns Some s1 and B returns None, the result is None and C never runs, so the
        /// states reached so far are dropped.
        /// </summary>
        internal static FSharpOption<ActionState> handleActions<state, intMsg, extMsg, T3, T4>(Akkling.Actors.Actor<object> actor, Components<state, intMsg, extMsg, T3> comps, bool isInit, ActionState curState, IEnumerable<Action<intMsg, T4, T3>> curActions)
        {
            FSharpOption<ActionState> result;
            while (true)
            {
                if (!Microsoft.FSharp.Collections.SeqModule.IsEmpty<Action<intMsg, T4, T3>>(curActions))
                {
                    FSharpOption<ActionState> option = handleAction<state, intMsg, extMsg, T3, T4>(actor, comps, isInit, curState, Microsoft.FSharp.Collections.SeqModule.Head(curActions));
                    // A None from handleAction ends the loop at once, and the remaining actions
                    // are not run.
                    if (option == null)
                    {
                        result = null;
                        break;
                    }
                    else
                    {
                        FSharpOption<ActionState> optionVal = option;
                        // Only curState and curActions change between passes; actor, comps and
                        // isInit are carried into the next pass as they are.
                        Akkling.Actors.Actor<object> actor1 = actor;
                        Components<state, intMsg, extMsg, T3> comps1 = comps;
                        bool isInit1 = isInit;
                        ActionState curState2 = optionVal.Value;
                        IEnumerable<Action<intMsg, T4, T3>> curActions2 = Microsoft.FSharp.Collections.SeqModule.Tail<Action<intMsg, T4, T3>>(curActions);
                        curState = curState2;
                        curActions = curActions2;
                        isInit = isInit1;
                        comps = comps1;
                        actor = actor1;
                        continue;
                    }
                }
                else
                {
                    // Reached once every action has run; the last ActionState produced is returned
                    // wrapped in Some.
                    return FSharpOption<ActionState>.Some(curState);
                }
            }
            return result;
        }

        /// <summary>
        /// Bundles the current state and ActionState into one tuple. SimplePersist.watchForRestart
        /// receives that tuple as its value, along with cb&lt;state&gt;.ku, the incoming message
        /// and a ci closure over the actor, comps, state and ActionState.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static Akkling.Actors.Effect<object> handleMessages<state, intMsg, extMsg, T3>(Akkling.Actors.Actor<object> actor, Components<state, intMsg, extMsg, T3> comps, state a, ActionState actionState, object msg)
            => SimplePersist.watchForRestart<Tuple<state, ActionState>, Tuple<state, ActionState>>(actor, new Tuple<state, ActionState>(a, actionState), cb<state>.ku, msg, new ci<state, intMsg, extMsg, T3>(actor, comps, a, actionState));

        /// <summary>
        /// Returns true for messages of type intMsg or ext, Terminated notices,
        /// TimerMsg&lt;intMsg&gt; instances, and any other message for which comps.kq returns
        /// non-null; all else is false. The type tests run first, so comps.kq is invoked only for a
        /// message that matches none of them. Example: a Terminated message returns true without
        /// reaching comps.kq.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static bool stashable<state, intMsg, ext, ca>(Components<state, intMsg, ext, ca> comps, object msg)
        {
            bool result;
            if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<intMsg>(msg))
            {
                if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<ext>(msg))
                {
                    if (msg is Terminated)
                    {
                        result = true;
                    }
                    else
                    {
                        if (((msg as TimerMsg<intMsg>) != null))
                        {
                            result = true;
                        }
                        else if (comps.kq.Invoke(msg) != null)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Builds the actor's first Effect: it stops at once if the first action fails, and
        /// otherwise hands control to SimplePersist.start.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static Akkling.Actors.Effect<object> startUp<state, intMsg, extMsg, T3>(bool persist, Components<state, intMsg, extMsg, T3> comps, Akkling.Actors.Actor<object> actor)
        {
            // comps.kn is invoked with actor.Self; its pair holds the starting state (Item1) and
            // the first action (Item2).
            Tuple<state, ElmishActor.Action<intMsg, extMsg, T3>> item = comps.kn.Invoke(actor.Self);
            state stateVal = item.Item1;
            ElmishActor.Action<intMsg, extMsg, T3> value = item.Item2;
            Microsoft.FSharp.Core.FSharpFunc<Tuple<state, ActionState>, Akkling.Actors.Effect<object>> actorf;
            // persist only chooses which hydrate function, cl or cm, is later passed to
            // SimplePersist.start; both take the (state, ActionState) tuple.
            if (persist)
            {
                actorf = new cl<state, intMsg, extMsg, T3>(comps, actor);
            }
            else
            {
                actorf = new cm<state, intMsg, extMsg, T3>(comps, actor);
            }
            Microsoft.FSharp.Core.FSharpFunc<Tuple<state, ActionState>, Akkling.Actors.Effect<object>> hydrate = actorf;
            // The first action runs with isInit true from initActionState. T4 is bound to extMsg
            // here, matching the Action type of the pair returned by comps.kn.
            FSharpOption<ActionState> option = handleAction<state, intMsg, extMsg, T3, extMsg>(actor, comps, true, initActionState, value);
            Akkling.Actors.Effect<object> result;
            if (option == null)
            {
                // A None from the first action yields the Stop effect, so SimplePersist.start is
                // never called and the hydrate function goes unused.
                result = Akkling.Actors.ActorEffect<object>.Stop;
            }
            else
            {
                FSharpOption<ActionState> optionVal = option;
                ActionState actionState = optionVal.Value;
                // SimplePersist.start receives the actor, a cn closure over comps, the actor, the
                // starting state and the ActionState from the first action, the hydrate function,
                // and a co closure over comps.
                result = SimplePersist.start<Tuple<state, ActionState>>(actor, new cn<state, intMsg, extMsg, T3>(comps, actor, stateVal, actionState), hydrate, new co<state, intMsg, extMsg, T3>(comps));
            }
            return result;
        }
    }
}
