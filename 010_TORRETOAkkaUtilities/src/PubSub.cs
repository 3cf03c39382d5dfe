/*
 * Builds a publish/subscribe service on Akka actors. One actor keeps a set of subscriber
 * references and an optional stored message for new subscribers, and small transform actors turn
 * plain values into Publish requests for it. startPubSub spawns that actor with an untyped receive
 * function whose first behaviour is Internal.publishing over an empty subscriber set.
 * SimplePersist.start wraps that behaviour, stashing the messages chosen by shouldStash and
 * routing a restart to Internal.handleRestart with the saved RestartState. Each startPubSubSystem*
 * function spawns the pub/sub actor first and then a publisher bound to it. It returns a record
 * holding the publisher, the same actor retyped to accept Subscribe messages, and a stop function.
 */
namespace TORRETO.AkkaUtilities
{
    using System;
    using System.Diagnostics;
    using Akka.Actor;
    using Akka.Event;
    using Akkling;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using static Akkling.Actors;
    using static Akkling.ActorRefs;


    public static partial class PubSub
    {
        /// Represents the possible modfications to the initial message to send when subscribing to <c>PubSub</c>.
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class InitMsgUpdate<msg>
        {
            /// <summary>
            /// Single shared NoChange instance. NoChange always returns it, so every NoChange value
            /// is the same object and no allocation happens per publish.
            /// </summary>
            internal static readonly InitMsgUpdate<msg> _unique_NoChange = new _NoChange();

            /// <summary>
            /// The internal constructor keeps the set of cases closed to the nested classes below.
            /// Outside code builds values only through NoChange, NewChange and NewUpdate.
            /// </summary>
            internal InitMsgUpdate() {}

            public static InitMsgUpdate<msg> NoChange { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_NoChange; }
            public bool IsNoChange => this is _NoChange;

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static InitMsgUpdate<msg> NewChange(FSharpOption<msg> item) => new Change(item);
            public bool IsChange => this is Change;

            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static InitMsgUpdate<msg> NewUpdate(FSharpFunc<FSharpOption<msg>, FSharpOption<msg>> item) => new Update(item);
            public bool IsUpdate => this is Update;

            /// <summary>
            /// Case index taken from the runtime type: Update gives 2 and Change gives 1. Anything
            /// else can only be _NoChange and gives 0.
            /// </summary>
            public int Tag => this is Update ? 2 : this is Change ? 1 : 0;

            /// <summary>
            /// Text shown by the DebuggerDisplay attribute, produced by the FSharp.Core structured
            /// %A formatter with the + flag so that case fields are printed.
            /// </summary>
            internal object __DebugDisplay()
                => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InitMsgUpdate<msg>, string>>(new PrintfFormat<FSharpFunc<InitMsgUpdate<msg>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            /// <summary>
            /// Uses the same structured %A formatting as the debugger display, so logged values
            /// show their case name and fields.
            /// </summary>
            public override string ToString()
                => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InitMsgUpdate<msg>, string>>(new PrintfFormat<FSharpFunc<InitMsgUpdate<msg>, string>, Unit, string, string, InitMsgUpdate<msg>>("%+A")).Invoke(this);

            /// <summary>
            /// Case without data, instantiated once in _unique_NoChange.
            /// </summary>
            internal class _NoChange : InitMsgUpdate<msg>
            {
                internal _NoChange() {}
            }

            /// <summary>
            /// Case carrying a replacement for the stored initial message, either Some value or
            /// None.
            /// </summary>
            public class Change : InitMsgUpdate<msg>
            {
                /// <summary>
                /// Replacement option for the stored message. None is a legal payload and is null
                /// at runtime, so Item can be null.
                /// </summary>
                internal readonly FSharpOption<msg> item;
                internal Change(FSharpOption<msg> item)
                { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)] public FSharpOption<msg> Item => this.item;
            }

            /// <summary>
            /// Case carrying a function from the stored initial message to its new value. The new
            /// value can therefore depend on the old one instead of being fixed when the publish is
            /// created.
            /// </summary>
            public class Update : InitMsgUpdate<msg>
            {
                /// <summary>
                /// Function over the stored option. This class only holds it and never invokes it.
                /// </summary>
                internal readonly FSharpFunc<FSharpOption<msg>, FSharpOption<msg>> item;
                internal Update(FSharpFunc<FSharpOption<msg>, FSharpOption<msg>> item)
                { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)] public FSharpFunc<FSharpOption<msg>, FSharpOption<msg>> Item => this.item;
            }
        }



        /// Represents a message that is to be shared amongst subscribers.
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class PubSubMsg<msg>
        {
            internal PubSubMsg() {}

            /// <summary>
            /// Publish pairs the value to deliver with the InitMsgUpdate that says how the stored
            /// initial message is to be treated. The publisher functions in this file only build
            /// this case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static PubSubMsg<msg> NewPublish(msg item1, InitMsgUpdate<msg> item2) => new Publish(item1, item2);
            public bool IsPublish => this is Publish;

            /// <summary>
            /// Wraps a Subscribe request so subscription changes can travel inside PubSubMsg. They
            /// can also be sent directly as Subscribe, which shouldStash accepts as well.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static PubSubMsg<msg> NewSubscription(Subscribe<msg> item) => new Subscription(item);
            public bool IsSubscription => this is Subscription;

            /// <summary>
            /// There are only two cases, so any value that is not a Subscription is a Publish and
            /// gets tag 0.
            /// </summary>
            public int Tag => this is Subscription ? 1 : 0;

            internal object __DebugDisplay()
                => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PubSubMsg<msg>, string>>(new PrintfFormat<FSharpFunc<PubSubMsg<msg>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            public override string ToString()
                => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PubSubMsg<msg>, string>>(new PrintfFormat<FSharpFunc<PubSubMsg<msg>, string>, Unit, string, string, PubSubMsg<msg>>("%+A")).Invoke(this);

            public class Publish : PubSubMsg<msg>
            {
                /// <summary>
                /// The value handed on to subscribers (Item1) and the rule for the stored initial
                /// message (Item2). Both are fixed at construction.
                /// </summary>
                internal readonly msg item1;
                internal readonly InitMsgUpdate<msg> item2;
                internal Publish(msg item1, InitMsgUpdate<msg> item2)
                { this.item1 = item1; this.item2 = item2; }
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)] public msg Item1 => this.item1;
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)] public InitMsgUpdate<msg> Item2 => this.item2;
            }

            public class Subscription : PubSubMsg<msg>
            {
                internal readonly Subscribe<msg> item;
                internal Subscription(Subscribe<msg> item)
                { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)] public Subscribe<msg> Item => this.item;
            }
        }



        /// <summary>
        /// Builds the stash predicate given to SimplePersist.start. It returns true for any
        /// PubSubMsg&lt;msg&gt; and for a bare Subscribe&lt;msg&gt;. For every other object it
        /// defers to MessagePatterns.__n82f3c05996c55cb86bdd0193 and returns true only when that
        /// call gives a non-null result. A PubSubMsg or Subscribe with a different type argument
        /// fails both type tests and falls through to the last branch.
        /// </summary>
        internal static FSharpFunc<object, bool> shouldStash<msg>() => FSharpFunc<object, bool>.FromConverter((message) =>
        {
            if (message is PubSubMsg<msg>)
            {
                return true;
            }
            else if (message is Subscribe<msg>)
            {
                return true;
            }
            else
            {
                var matched = MessagePatterns.__n82f3c05996c55cb86bdd0193<object>(message);
                // A null result means the last pattern did not match, so the message is not
                // stashed.
                return matched != null;
            }
        });


        /// <summary>
        /// Adapter that turns a RestartState into the effect Internal.handleRestart produces, in
        /// the FSharpFunc form SimplePersist.start takes. ctx is captured, so logging and handling
        /// happen on the same actor context.
        /// </summary>
        internal static FSharpFunc<Internal.RestartState<msg>, Effect<object>> restartHandler<msg>(Actor<object> ctx)
            => FSharpFunc<Internal.RestartState<msg>, Effect<object>>.FromConverter((state) => Internal.handleRestart<msg>(ctx, state));


        /// <summary>Publishes values to be shared with subscribed actors.</summary>
        /// <param name="name">Name of the actor.</param>
        /// <param name="initMsg">Used to store the latest message to publish. Can be used for initialization of actors.</param>
        public static IActorRef<PubSubMsg<msg>> startPubSub<msg>(IActorRefFactory parent, FSharpOption<string> name, FSharpOption<msg> initMsg)
        {
            // Starting state: no subscribers and the caller's initMsg, which may be None (null).
            var initState = new Internal.State<msg>(SetModule.Empty<IActorRef<msg>>(), initMsg);
            // The predicate is built once here and shared by every run of the receive function
            // below.
            var stashed = shouldStash<msg>();
            // Receive function run by the FunActor. It hands SimplePersist.start a factory for the
            // first behaviour (Internal.publishing over initState), plus the restart handler and
            // the stash predicate. Because initState is captured, every run of this function
            // starts from an empty subscriber set and the caller's initMsg.
            var receive = FSharpFunc<Actor<object>, Effect<object>>.FromConverter((ctx) =>
                SimplePersist.start<Internal.RestartState<msg>>(
                    ctx,
                    FSharpFunc<Unit, Effect<object>>.FromConverter((_) => new Become<object>(FSharpFunc<object, Effect<object>>.FromConverter((message) => Internal.publishing<msg>(ctx, initState, message)))),
                    restartHandler<msg>(ctx),
                    stashed));
            // With a name the actor is spawned under it, and without one null is passed as the
            // name. Both branches retype the untyped reference to PubSubMsg<msg>. The actor itself
            // receives object, which is why the same actor can also be retyped to Subscribe<msg>
            // by the system builders.
            if (name != null)
            {
                return Spawn.spawn<object>(parent, name.Value, Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(receive)).Retype<PubSubMsg<msg>>();
            }
            return Spawn.spawn<object>(parent, null, Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(receive)).Retype<PubSubMsg<msg>>();
        }


        /// Adapts messages of a <c>pub/sub</c> system to items to be published.
        public static IActorRef<Tuple<a, InitMsgUpdate<a>>> publisher<a>(IActorRefFactory parent, FSharpOption<string> name, IActorRef<PubSubMsg<a>> pubSub)
            => Transform.transform<PubSubMsg<a>, Tuple<a, InitMsgUpdate<a>>>(parent, name, pubSub, FSharpFunc<Tuple<a, InitMsgUpdate<a>>, PubSubMsg<a>>.FromConverter((tupledArg) => PubSubMsg<a>.NewPublish(tupledArg.Item1, tupledArg.Item2)));


        /// Adapts messages of a <c>pub/sub</c> system to items to be published.
        public static IActorRef<a> publisherAlwaysUpdateInitial<a>(IActorRefFactory parent, FSharpOption<string> name, IActorRef<PubSubMsg<a>> pubSub)
            => Transform.transform<PubSubMsg<a>, a>(parent, name, pubSub, FSharpFunc<a, PubSubMsg<a>>.FromConverter((m) => PubSubMsg<a>.NewPublish(m, InitMsgUpdate<a>.NewChange(FSharpOption<a>.Some(m)))));


        /// Adapts messages of a <c>pub/sub</c> system to items to be published.
        public static IActorRef<msg> publisherAlwaysUpdateInitialWithFunction<msg>(IActorRefFactory parent, FSharpOption<string> name, IActorRef<PubSubMsg<msg>> pubSub, FSharpFunc<FSharpOption<msg>, FSharpFunc<msg, FSharpOption<msg>>> update)
            => Transform.transform<PubSubMsg<msg>, msg>(parent, name, pubSub, FSharpFunc<msg, PubSubMsg<msg>>.FromConverter((m) => PubSubMsg<msg>.NewPublish(m, InitMsgUpdate<msg>.NewUpdate(FSharpFunc<FSharpOption<msg>, FSharpOption<msg>>.FromConverter((old) => FSharpFunc<FSharpOption<msg>, msg>.InvokeFast(update, old, m))))));


        /// Adapts messages of a <c>pub/sub</c> system to items to be published.
        public static IActorRef<a> publisherNoInitStateChanges<a>(IActorRefFactory parent, FSharpOption<string> name, IActorRef<PubSubMsg<a>> pubSub)
            => Transform.transform<PubSubMsg<a>, a>(parent, name, pubSub, FSharpFunc<a, PubSubMsg<a>>.FromConverter((m) => PubSubMsg<a>.NewPublish(m, InitMsgUpdate<a>.NoChange)));


        /// <summary>Create a complete <c>PubSub</c> system consisting of: pubSub, publisher and subscriber.</summary>
        /// <param name="name">Optional name used as prefix for all actors when they are spawned. Only used when parent is <c>IActorContext</c>.</param>
        /// <param name="initMsg">The message send to new subscribers.</param>
        public static PubSubSystemFull<msg> startPubSubSystem<a, msg>(IActorRefFactory parent, FSharpOption<a> name, FSharpOption<msg> initMsg)
        {
            // Builds the pub/sub actor name from the prefix with interpolation, so a prefix
            // "orders" yields "orders-pub-sub" here and "orders-pub" for the publisher below. With
            // no prefix both names are None. The pub/sub actor is spawned first because the
            // publisher needs its reference.
            var pubSub0 = startPubSub<msg>(parent, ((name != null) ? FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub-sub", new object[] { (object)name.Value }, null))) : ((FSharpOption<string>)null)), initMsg);

            // Unlike the other variants, this publisher takes (value, InitMsgUpdate) tuples, so
            // callers choose the rule for the stored initial message on every publish.
            var publisher0 = publisher<msg>(parent, ((name != null) ? FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub", new object[] { (object)name.Value }, null))) : ((FSharpOption<string>)null)), pubSub0);
            // The subscribe handle is the same pub/sub actor retyped to Subscribe<msg>. stop calls
            // GracefulStop on the pub/sub actor only, discards its result and returns null as
            // Unit. The publisher actor is not stopped by it.
            return new PubSubSystemFull<msg>(publisher0, pubSub0.Retype<Subscribe<msg>>(), FSharpFunc<Unit, Unit>.FromConverter((_) => { pubSub0.GracefulStop(); return null; }));
        }


        /// <summary>Create a complete <c>PubSub</c> system that always updates the latest message.
        /// consisting of: pubSub publisher and subscriber.</summary>
        /// <param name="name">Optional name used as prefix for all actors when they are spawned. Only used when parent is <c>IActorContext</c>.</param>
        /// <param name="initMsg">The message send to new subscribers.</param>
        public static PubSubSystem<msg> startPubSubSystemAlwaysUpdateInitial<a, msg>(IActorRefFactory parent, FSharpOption<a> name, FSharpOption<msg> initMsg)
        {
            // Same construction as startPubSubSystem, written with explicit matches. An optional
            // prefix p becomes the name "p-pub-sub" for the pub/sub actor, and None gives no name.
            var arg0_ = parent;
            var matchValue = name;
            FSharpOption<string> mapping;
            if (matchValue != null)
            {
                var prefix = matchValue.Value;
                mapping = FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub-sub", new object[] { (object)prefix }, null)));
            }
            else
            {
                mapping = null;
            }

            // The pub/sub actor is started before the publisher, which is bound to its reference.
            var pubSub1 = startPubSub<msg>(arg0_, mapping, initMsg);
            var arg0__1 = parent;
            var matchValue_1 = name;
            FSharpOption<string> mapping_1;
            if (matchValue_1 != null)
            {
                var prefix_1 = matchValue_1.Value;
                // The second name, "p-pub", is derived from the same prefix, so both actors share
                // it.
                mapping_1 = FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub", new object[] { (object)prefix_1 }, null)));
            }
            else
            {
                mapping_1 = null;
            }

            // This publisher turns every value m into Publish(m, Change(Some m)), so each
            // published value is also offered as the new stored initial message.
            var publisher0 = publisherAlwaysUpdateInitial<msg>(arg0__1, mapping_1, pubSub1);
            // Record of the publisher and the pub/sub actor seen as a Subscribe<msg> target. stop
            // shuts down only the pub/sub actor.
            return new PubSubSystem<msg>(publisher0, pubSub1.Retype<Subscribe<msg>>(), FSharpFunc<Unit, Unit>.FromConverter((_) => { pubSub1.GracefulStop(); return null; }));
        }


        /// <summary>
        /// Like startPubSubSystemAlwaysUpdateInitial, except that each publish carries an Update
        /// whose function computes the stored message from the old stored option and the published
        /// value using update.
        /// </summary>
        public static PubSubSystem<msg> startPubSubSystemAlwaysUpdateInitialWithFunction<a, msg>(IActorRefFactory parent, FSharpOption<a> name, FSharpOption<msg> initMsg, FSharpFunc<FSharpOption<msg>, FSharpFunc<msg, FSharpOption<msg>>> update)
        {
            var arg0_ = parent;
            var matchValue = name;
            FSharpOption<string> mapping;
            if (matchValue != null)
            {
                var prefix = matchValue.Value;
                // Name for the pub/sub actor, "p-pub-sub" for a prefix p, or none when name is
                // None.
                mapping = FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub-sub", new object[] { (object)prefix }, null)));
            }
            else
            {
                mapping = null;
            }

            var pubSub1 = startPubSub<msg>(arg0_, mapping, initMsg);
            var arg0__1 = parent;
            var matchValue_1 = name;
            FSharpOption<string> mapping_1;
            if (matchValue_1 != null)
            {
                var prefix_1 = matchValue_1.Value;
                // Publisher name "p-pub" from the same prefix.
                mapping_1 = FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub", new object[] { (object)prefix_1 }, null)));
            }
            else
            {
                mapping_1 = null;
            }

            // update is curried. For a published m the publisher builds Update(old => update old
            // m) through InvokeFast. For example, if update keeps the larger of old and m, then an
            // old Some 7 and a published 5 make that function return Some 7.
            var publisher0 = publisherAlwaysUpdateInitialWithFunction<msg>(arg0__1, mapping_1, pubSub1, update);
            // Same record shape as the other variants, and stop again stops only the pub/sub
            // actor.
            return new PubSubSystem<msg>(publisher0, pubSub1.Retype<Subscribe<msg>>(), FSharpFunc<Unit, Unit>.FromConverter((_) => { pubSub1.GracefulStop(); return null; }));
        }


        /// <summary>Create a complete <c>PubSub</c> system that never updates the latest message.
        /// consisting of: pubSub publisher and subscriber.</summary>
        /// <param name="name">Optional name used as prefix for all actors when they are spawned. Only used when parent is <c>IActorContext</c>.</param>
        /// <param name="initMsg">The message send to new subscribers.</param>
        public static PubSubSystem<msg> startPubSubSystemNoInitStateChanges<a, msg>(IActorRefFactory parent, FSharpOption<a> name, FSharpOption<msg> initMsg)
        {
            var arg0_ = parent;
            var matchValue = name;
            FSharpOption<string> mapping;
            if (matchValue != null)
            {
                var prefix = matchValue.Value;
                // Pub/sub actor name from the prefix, as in the other system builders.
                mapping = FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub-sub", new object[] { (object)prefix }, null)));
            }
            else
            {
                mapping = null;
            }

            var pubSub1 = startPubSub<msg>(arg0_, mapping, initMsg);
            var arg0__1 = parent;
            var matchValue_1 = name;
            FSharpOption<string> mapping_1;
            if (matchValue_1 != null)
            {
                var prefix_1 = matchValue_1.Value;
                // Publisher name "p-pub", or none when name is None.
                mapping_1 = FSharpOption<string>.Some(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("%P()-pub", new object[] { (object)prefix_1 }, null)));
            }
            else
            {
                mapping_1 = null;
            }

            // Each value m becomes Publish(m, NoChange), so publishes from this publisher never
            // carry a change for the stored initial message.
            var publisher0 = publisherNoInitStateChanges<msg>(arg0__1, mapping_1, pubSub1);
            return new PubSubSystem<msg>(publisher0, pubSub1.Retype<Subscribe<msg>>(), FSharpFunc<Unit, Unit>.FromConverter((_) => { pubSub1.GracefulStop(); return null; }));
        }


        /// <summary>Represents a publish subscribe system.</summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class PubSubSystemFull<msg>
        {
            /// <summary>
            /// Publisher accepting (value, InitMsgUpdate) tuples, as returned by startPubSubSystem.
            /// </summary>
            internal IActorRef<Tuple<msg, InitMsgUpdate<msg>>> _pub;
            /// <summary>
            /// The pub/sub actor itself, retyped so that only Subscribe&lt;msg&gt; messages can be
            /// sent through this reference.
            /// </summary>
            internal IActorRef<Subscribe<msg>> _sub;
            /// <summary>
            /// Stops the pub/sub actor when invoked with unit.
            /// </summary>
            internal FSharpFunc<Unit, Unit> _stop;
            public PubSubSystemFull(IActorRef<Tuple<msg, InitMsgUpdate<msg>>> pub, IActorRef<Subscribe<msg>> sub, FSharpFunc<Unit, Unit> stop)
            { this._pub = pub; this._sub = sub; this._stop = stop; }
            [CompilationMapping(SourceConstructFlags.Field, 0)] public IActorRef<Tuple<msg, InitMsgUpdate<msg>>> pub => this._pub;
            [CompilationMapping(SourceConstructFlags.Field, 1)] public IActorRef<Subscribe<msg>> sub => this._sub;
            [CompilationMapping(SourceConstructFlags.Field, 2)] public FSharpFunc<Unit, Unit> stop => this._stop;
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PubSubSystemFull<msg>, string>>(new PrintfFormat<FSharpFunc<PubSubSystemFull<msg>, string>, Unit, string, string, PubSubSystemFull<msg>>("%+A")).Invoke(this);
        }



        /// <summary>Represents a publish subscribe system.</summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class PubSubSystem<msg>
        {
            /// <summary>
            /// Publisher taking bare values. The InitMsgUpdate attached to them is fixed by which
            /// start function built this record.
            /// </summary>
            internal IActorRef<msg> _pub;
            /// <summary>
            /// The pub/sub actor retyped to accept Subscribe&lt;msg&gt;.
            /// </summary>
            internal IActorRef<Subscribe<msg>> _sub;
            internal FSharpFunc<Unit, Unit> _stop;
            public PubSubSystem(IActorRef<msg> pub, IActorRef<Subscribe<msg>> sub, FSharpFunc<Unit, Unit> stop)
            { this._pub = pub; this._sub = sub; this._stop = stop; }
            [CompilationMapping(SourceConstructFlags.Field, 0)] public IActorRef<msg> pub => this._pub;
            [CompilationMapping(SourceConstructFlags.Field, 1)] public IActorRef<Subscribe<msg>> sub => this._sub;
            [CompilationMapping(SourceConstructFlags.Field, 2)] public FSharpFunc<Unit, Unit> stop => this._stop;
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PubSubSystem<msg>, string>>(new PrintfFormat<FSharpFunc<PubSubSystem<msg>, string>, Unit, string, string, PubSubSystem<msg>>("%+A")).Invoke(this);
        }
        
        
        
        internal static partial class Internal
        {
            /// <summary>
            /// Recovery step after a restart. It logs the saved RestartState at debug level, then
            /// resumes through handleMsg with the saved State and the message that was being
            /// handled when the restart happened.
            /// </summary>
            internal static Effect<object> handleRestart<msg>(Actor<object> ctx, RestartState<msg> state)
            {
                ctx.Log.Value.Log(LogLevel.DebugLevel, ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartState<msg>, string>>(new PrintfFormat<FSharpFunc<RestartState<msg>, string>, Unit, string, string, RestartState<msg>>("Handling restart: %A")).Invoke(state));
                // A saved Kill message is replaced by the string "Killed" before it reaches
                // handleMsg, so the Kill instance itself is not handed on. Any other message
                // passes through unchanged.
                return handleMsg<msg>(ctx, state.state, (state.msg is Kill ? "Killed" : state.msg));
            }


            /// <summary>
            /// Current behaviour for one message. watchForRestart receives the state and a function
            /// that packs the received message and the current state into a RestartState; the
            /// exception argument is not kept. Actual handling goes to handleMsg with the state
            /// captured in this closure.
            /// </summary>
            internal static Effect<object> publishing<msg>(Actor<object> ctx, State<msg> state, object message)
                => SimplePersist.watchForRestart<State<msg>, RestartState<msg>>(
                    ctx,
                    state,
                    FuncConvert.FromFunc((State<msg> current, Exception ex, object received) => new RestartState<msg>(received, current)),
                    message,
                    FSharpFunc<object, Effect<object>>.FromConverter((received) => handleMsg<msg>(ctx, state, received)));


            /// <summary>
            /// Actor state: the subscriber references and the optional stored message for new
            /// subscribers. Because subscribers is an FSharpSet, it cannot hold the same reference
            /// twice and is ordered by the generic comparer.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class State<msg> : IEquatable<State<msg>>, global::System.Collections.IStructuralEquatable, IComparable<State<msg>>, IComparable, global::System.Collections.IStructuralComparable
            {
                internal FSharpSet<IActorRef<msg>> _subscribers;
                internal FSharpOption<msg> _initMsg;
                internal State(FSharpSet<IActorRef<msg>> subscribers, FSharpOption<msg> initMsg)
                { this._subscribers = subscribers; this._initMsg = initMsg; }
                [CompilationMapping(SourceConstructFlags.Field, 0)] internal FSharpSet<IActorRef<msg>> subscribers => this._subscribers;
                [CompilationMapping(SourceConstructFlags.Field, 1)] internal FSharpOption<msg> initMsg => this._initMsg;
                public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State<msg>, string>>(new PrintfFormat<FSharpFunc<State<msg>, string>, Unit, string, string, State<msg>>("%+A")).Invoke(this);

                /// <summary>
                /// Compares subscribers first and consults initMsg only when the sets compare
                /// equal. A null argument returns 1, so null sorts before any State.
                /// </summary>
                public int CompareTo(State<msg> obj)
                {
                    if (obj is null) return 1;
                    var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpSet<IActorRef<msg>>>(LanguagePrimitives.GenericComparer, this._subscribers, obj._subscribers);
                    if (result != 0) return result;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<msg>>(LanguagePrimitives.GenericComparer, this._initMsg, obj._initMsg);
                }

                /// <summary>
                /// Casts, so a non-State argument throws InvalidCastException, while null passes
                /// through to the typed overload and gives 1.
                /// </summary>
                public int CompareTo(object obj) => CompareTo((State<msg>)obj);

                /// <summary>
                /// Same ordering as the typed overload, but the caller's comparer is used for both
                /// fields.
                /// </summary>
                public int CompareTo(object obj, global::System.Collections.IComparer comp)
                {
                    var other = (State<msg>)obj;
                    if (other is null) return 1;
                    var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpSet<IActorRef<msg>>>(comp, this._subscribers, other._subscribers);
                    if (result != 0) return result;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<msg>>(comp, this._initMsg, other._initMsg);
                }

                /// <summary>
                /// Mixes initMsg and then subscribers. Each step adds the field's hash, (hash
                /// &lt;&lt; 6) + (hash &gt;&gt; 2) and a fixed constant C. Starting from 0, the
                /// first step gives C + h(initMsg). The second gives C + h(subscribers) + (h1
                /// &lt;&lt; 6) + (h1 &gt;&gt; 2), where h1 is the first result. Field order
                /// therefore affects the result.
                /// </summary>
                public int GetHashCode(global::System.Collections.IEqualityComparer comp)
                {
                    var hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<msg>>(comp, this._initMsg) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpSet<IActorRef<msg>>>(comp, this._subscribers) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                /// <summary>
                /// The default hash uses the generic equality comparer, in line with the Equals
                /// overloads.
                /// </summary>
                public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

                /// <summary>
                /// Structural equality with a supplied comparer: both fields must match, and any
                /// non-State object gives false.
                /// </summary>
                public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
                {
                    if (obj is State<msg> other)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpSet<IActorRef<msg>>>(comp, this._subscribers, other._subscribers)
                            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<msg>>(comp, this._initMsg, other._initMsg);
                    }
                    return false;
                }

                /// <summary>
                /// Uses the ER equality intrinsics, under which a NaN inside a field compares equal
                /// to itself, unlike the comparer-based overload. A null argument gives false.
                /// </summary>
                public bool Equals(State<msg> obj)
                {
                    if (obj is null) return false;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpSet<IActorRef<msg>>>(this._subscribers, obj._subscribers)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<msg>>(this._initMsg, obj._initMsg);
                }

                /// <summary>
                /// Type test first, so null or another type gives false without reaching the typed
                /// overload.
                /// </summary>
                public sealed override bool Equals(object obj) => obj is State<msg> other && Equals(other);
            }
            
            
            
            /// <summary>
            /// Snapshot kept for restarts: the untyped message being handled and the State at that
            /// moment. It supports equality and hashing but no ordering.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class RestartState<T0> : IEquatable<RestartState<T0>>, global::System.Collections.IStructuralEquatable
            {
                internal object _msg;
                internal State<T0> _state;
                internal RestartState(object msg, State<T0> state)
                { this._msg = msg; this._state = state; }
                [CompilationMapping(SourceConstructFlags.Field, 0)] internal object msg => this._msg;
                [CompilationMapping(SourceConstructFlags.Field, 1)] internal State<T0> state => this._state;
                public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartState<T0>, string>>(new PrintfFormat<FSharpFunc<RestartState<T0>, string>, Unit, string, string, RestartState<T0>>("%+A")).Invoke(this);

                public int GetHashCode(global::System.Collections.IEqualityComparer comp)
                {
                    var hash = 0;
                    // Mixes state first, using State's own comparer-based hash, and then msg, with
                    // the same step formula as State.
                    hash = -1640531527 + (this._state.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, this._msg) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

                /// <summary>
                /// Compares msg first and then state with the supplied comparer. A non-RestartState
                /// gives false.
                /// </summary>
                public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
                {
                    if (obj is RestartState<T0> other)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, this._msg, other._msg)
                            && this._state.Equals((object)other._state, comp);
                    }
                    return false;
                }

                /// <summary>
                /// Typed equality: msg by ER semantics, then state by State.Equals. A null argument
                /// gives false.
                /// </summary>
                public bool Equals(RestartState<T0> obj)
                {
                    if (obj is null) return false;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(this._msg, obj._msg) && this._state.Equals(obj._state);
                }

                public sealed override bool Equals(object obj) => obj is RestartState<T0> other && Equals(other);
            }
        }



        /// Represents a message to send when subscribing to the PubSub system.
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class Subscribe<msg> : IEquatable<Subscribe<msg>>, global::System.Collections.IStructuralEquatable, IComparable<Subscribe<msg>>, IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Closed set of cases: values are built only through NewSubscribe and NewUnsubscribe.
            /// </summary>
            internal Subscribe() {}

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static Subscribe<msg> NewSubscribe(IActorRef<msg> item) => new SubscribeCase(item);
            public bool IsSubscribe => this is SubscribeCase;

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static Subscribe<msg> NewUnsubscribe(IActorRef<msg> item) => new Unsubscribe(item);
            public bool IsUnsubscribe => this is Unsubscribe;

            /// <summary>
            /// Unsubscribe is 1 and the subscribe case is 0. The tag drives ordering, hashing and
            /// the early exit in Equals.
            /// </summary>
            public int Tag => this is Unsubscribe ? 1 : 0;

            internal object __DebugDisplay()
                => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Subscribe<msg>, string>>(new PrintfFormat<FSharpFunc<Subscribe<msg>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            public override string ToString()
                => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Subscribe<msg>, string>>(new PrintfFormat<FSharpFunc<Subscribe<msg>, string>, Unit, string, string, Subscribe<msg>>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by tag first, so every subscribe request sorts before every unsubscribe
            /// request (0 - 1 = -1). Requests of the same case then compare by actor reference.
            /// Null sorts first.
            /// </summary>
            public int CompareTo(Subscribe<msg> obj)
            {
                if (obj is null) return 1;
                var thisTag = Tag;
                var objTag = obj.Tag;
                if (thisTag != objTag) return thisTag - objTag;
                // The tags are equal here, so casting obj to the same case as this cannot fail.
                if (this is SubscribeCase subscribe)
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<msg>>(LanguagePrimitives.GenericComparer, subscribe.item, ((SubscribeCase)obj).item);
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<msg>>(LanguagePrimitives.GenericComparer, ((Unsubscribe)this).item, ((Unsubscribe)obj).item);
            }

            /// <summary>
            /// A non-Subscribe argument throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((Subscribe<msg>)obj);

            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                var other = (Subscribe<msg>)obj;
                if (other is null) return 1;
                var thisTag = Tag;
                var otherTag = other.Tag;
                // Different cases are ordered by tag before any cast to a case class is attempted.
                if (thisTag != otherTag) return thisTag - otherTag;
                if (this is SubscribeCase subscribe)
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<msg>>(comp, subscribe.item, ((SubscribeCase)other).item);
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<msg>>(comp, ((Unsubscribe)this).item, ((Unsubscribe)other).item);
            }

            /// <summary>
            /// The hash is seeded with the tag before the actor reference is mixed in, so the two
            /// cases for the same reference r get different inputs. The subscribe case gives C +
            /// h(r). Unsubscribe gives C + h(r) + (1 &lt;&lt; 6) + (1 &gt;&gt; 2), that is C + h(r)
            /// + 64.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                int hash;
                if (this is SubscribeCase subscribe)
                {
                    hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<msg>>(comp, subscribe.item) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                var unsubscribe = (Unsubscribe)this;
                hash = 1;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<msg>>(comp, unsubscribe.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if (obj is Subscribe<msg> other)
                {
                    // Different cases are never equal, which also keeps the cast below from
                    // failing.
                    if (Tag != other.Tag) return false;
                    if (this is SubscribeCase subscribe)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<msg>>(comp, subscribe.item, ((SubscribeCase)other).item);
                    }
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<msg>>(comp, ((Unsubscribe)this).item, ((Unsubscribe)other).item);
                }
                return false;
            }

            public bool Equals(Subscribe<msg> obj)
            {
                if (obj is null) return false;
                // Same tag check as the comparer-based overload, followed by ER equality on the
                // actor reference.
                if (Tag != obj.Tag) return false;
                if (this is SubscribeCase subscribe)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<msg>>(subscribe.item, ((SubscribeCase)obj).item);
                }
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<msg>>(((Unsubscribe)this).item, ((Unsubscribe)obj).item);
            }

            public sealed override bool Equals(object obj) => obj is Subscribe<msg> other && Equals(other);

            /// Represents a unique item used for identifiying the subscribing entitie.
            public class SubscribeCase : Subscribe<msg>
            {
                /// <summary>
                /// The actor reference to add. Comparison, hashing and equality of this case use it
                /// alone.
                /// </summary>
                internal readonly IActorRef<msg> item;
                internal SubscribeCase(IActorRef<msg> item)
                { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)] public IActorRef<msg> Item => this.item;
            }

            public class Unsubscribe : Subscribe<msg>
            {
                /// <summary>
                /// The actor reference to remove. It is compared, hashed and matched for equality
                /// the same way as in the subscribe case.
                /// </summary>
                internal readonly IActorRef<msg> item;
                internal Unsubscribe(IActorRef<msg> item)
                { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)] public IActorRef<msg> Item => this.item;
            }
        }
    }
}
