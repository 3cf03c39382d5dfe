// Stand-in for WAkka (the product maker's own library, not served by the registry), written from
// the project's call sites: module WAkka.Common. An action (ActionBase) is a description of the
// work an actor does; it is run inside an Akka actor by the runners in Runtime.cs. The common
// actions (send, getActor, createChild, stop, watch, schedule, ...) hand on to Akka.
using System;
using Akka.Actor;
using Akka.Event;
using Akka.Routing;
using TypedRefs = Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using AkkaRef = Akka.Actor.IActorRef;

namespace WAkka.Common
{
    /// <summary>The actor an action runs in, as the action sees it.</summary>
    public interface IActorContext
    {
        /// <summary>The actor itself.</summary>
        AkkaRef Self { get; }

        /// <summary>The actor's logger.</summary>
        Logger Logger { get; }

        /// <summary>The actor system's scheduler (also its clock, ITimeProvider).</summary>
        IScheduler Scheduler { get; }

        /// <summary>Creates children of the actor.</summary>
        IActorRefFactory ActorFactory { get; }

        void Watch(AkkaRef actor);
    }

    /// <summary>The logger an action gets from getLogger: the actor's Akka logger.</summary>
    public sealed class Logger
    {
        private readonly ILoggingAdapter log;

        internal Logger(ILoggingAdapter log)
        {
            this.log = log;
        }

        // The message goes in as an argument, so braces in it are not read as a format.
        public void Debug(string msg) => log.Debug("{0}", msg);

        public void Info(string msg) => log.Info("{0}", msg);

        public void Warning(string msg) => log.Warning("{0}", msg);

        public void Error(string msg) => log.Error("{0}", msg);

        public void Error(Exception err, string msg) => log.Error(err, "{0}", msg);
    }

    /// <summary>How an actor is made: its name and the Akka props settings.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Props
    {
        public Props(FSharpOption<string> name, FSharpOption<string> dispatcher, FSharpOption<string> mailbox, FSharpOption<Deploy> deploy, FSharpOption<RouterConfig> router, FSharpOption<SupervisorStrategy> supervisionStrategy)
        {
            this.name = name;
            this.dispatcher = dispatcher;
            this.mailbox = mailbox;
            this.deploy = deploy;
            this.router = router;
            this.supervisionStrategy = supervisionStrategy;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<string> name { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<string> dispatcher { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> mailbox { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<Deploy> deploy { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<RouterConfig> router { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<SupervisorStrategy> supervisionStrategy { get; }

        /// <summary>An actor without a name (Akka picks one).</summary>
        public static Props Anonymous { get; } = new Props(null, null, null, null, null, null);

        public static Props Named(string name) => new Props(FSharpOption<string>.Some(name), null, null, null, null, null);

        /// <summary>The Akka props for this actor, with the settings given here.</summary>
        internal Akka.Actor.Props Apply(Akka.Actor.Props props)
        {
            if (dispatcher != null) props = props.WithDispatcher(dispatcher.Value);
            if (mailbox != null) props = props.WithMailbox(mailbox.Value);
            if (deploy != null) props = props.WithDeploy(deploy.Value);
            if (router != null) props = props.WithRouter(router.Value);
            if (supervisionStrategy != null) props = props.WithSupervisorStrategy(supervisionStrategy.Value);
            return props;
        }

        /// <summary>Makes the actor under parent, named or not.</summary>
        internal AkkaRef Spawn(IActorRefFactory parent, Akka.Actor.Props props)
        {
            var full = Apply(props);
            return name == null ? parent.ActorOf(full) : parent.ActorOf(full, name.Value);
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class CommonActions
    {
        /// <summary>
        /// An action giving a TResult: Done (finished with its result), Simple (a step run at once
        /// with the actor context), Stop (stops the actor) or Extra (waits for what TExtra, the
        /// kind of actor, describes: the next message for simple actors, a journal write for
        /// event-sourced ones; the continuation gets what that produced).
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ActionBase<TResult, TExtra>
        {
            public static class Tags
            {
                public const int Done = 0;
                public const int Simple = 1;
                public const int Stop = 2;
                public const int Extra = 3;
            }

            internal ActionBase()
            {
            }

            public abstract int Tag { get; }

            public bool IsDone => Tag == Tags.Done;

            public bool IsSimple => Tag == Tags.Simple;

            public bool IsStop => Tag == Tags.Stop;

            public bool IsExtra => Tag == Tags.Extra;

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ActionBase<TResult, TExtra> NewDone(TResult item) => new Done(item);

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static ActionBase<TResult, TExtra> NewSimple(FSharpFunc<IActorContext, ActionBase<TResult, TExtra>> item) => new Simple(item);

            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static ActionBase<TResult, TExtra> Stop { get; } = new _Stop();

            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static ActionBase<TResult, TExtra> NewExtra(TExtra item1, FSharpFunc<object, ActionBase<TResult, TExtra>> item2) => new Extra(item1, item2);

            /// <summary>This action, then f on its result.</summary>
            internal abstract ActionBase<TNext, TExtra> Then<TNext>(FSharpFunc<TResult, ActionBase<TNext, TExtra>> f);

            [Serializable]
            public sealed class Done : ActionBase<TResult, TExtra>
            {
                internal Done(TResult item)
                {
                    Item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public TResult Item { get; }

                public override int Tag => Tags.Done;

                // Deferred to run time, so f's side effects happen inside the actor, in order.
                internal override ActionBase<TNext, TExtra> Then<TNext>(FSharpFunc<TResult, ActionBase<TNext, TExtra>> f) =>
                    new ActionBase<TNext, TExtra>.Simple(FSharpFunc<IActorContext, ActionBase<TNext, TExtra>>.FromConverter(_ => f.Invoke(Item)));
            }

            [Serializable]
            public sealed class Simple : ActionBase<TResult, TExtra>
            {
                internal Simple(FSharpFunc<IActorContext, ActionBase<TResult, TExtra>> item)
                {
                    Item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public FSharpFunc<IActorContext, ActionBase<TResult, TExtra>> Item { get; }

                public override int Tag => Tags.Simple;

                internal override ActionBase<TNext, TExtra> Then<TNext>(FSharpFunc<TResult, ActionBase<TNext, TExtra>> f) =>
                    new ActionBase<TNext, TExtra>.Simple(FSharpFunc<IActorContext, ActionBase<TNext, TExtra>>.FromConverter(ctx => Item.Invoke(ctx).Then(f)));
            }

            [Serializable]
            internal sealed class _Stop : ActionBase<TResult, TExtra>
            {
                public override int Tag => Tags.Stop;

                internal override ActionBase<TNext, TExtra> Then<TNext>(FSharpFunc<TResult, ActionBase<TNext, TExtra>> f) =>
                    ActionBase<TNext, TExtra>.Stop;
            }

            [Serializable]
            public sealed class Extra : ActionBase<TResult, TExtra>
            {
                internal Extra(TExtra item1, FSharpFunc<object, ActionBase<TResult, TExtra>> item2)
                {
                    Item1 = item1;
                    Item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public TExtra Item1 { get; }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                public FSharpFunc<object, ActionBase<TResult, TExtra>> Item2 { get; }

                public override int Tag => Tags.Extra;

                internal override ActionBase<TNext, TExtra> Then<TNext>(FSharpFunc<TResult, ActionBase<TNext, TExtra>> f) =>
                    new ActionBase<TNext, TExtra>.Extra(Item1, FSharpFunc<object, ActionBase<TNext, TExtra>>.FromConverter(o => Item2.Invoke(o).Then(f)));
            }
        }

        /// <summary>Runs action, then f on its result (the builders' Bind).</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static ActionBase<TNext, TExtra> bindBase<TResult, TNext, TExtra>(FSharpFunc<TResult, ActionBase<TNext, TExtra>> f, ActionBase<TResult, TExtra> action) =>
            action.Then(f);

        internal static ActionBase<T, TExtra> simple<T, TExtra>(Func<IActorContext, ActionBase<T, TExtra>> step) =>
            ActionBase<T, TExtra>.NewSimple(FSharpFunc<IActorContext, ActionBase<T, TExtra>>.FromConverter(ctx => step(ctx)));

        internal static ActionBase<T, TExtra> effect<T, TExtra>(Func<IActorContext, T> step) =>
            simple<T, TExtra>(ctx => ActionBase<T, TExtra>.NewDone(step(ctx)));

        /// <summary>The result of action, mapped by f.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static ActionBase<TNext, TExtra> mapResult<TResult, TNext, TExtra>(FSharpFunc<TResult, TNext> f, ActionBase<TResult, TExtra> action) =>
            action.Then(FSharpFunc<TResult, ActionBase<TNext, TExtra>>.FromConverter(r => ActionBase<TNext, TExtra>.NewDone(f.Invoke(r))));

        /// <summary>Runs action and drops its result.</summary>
        public static ActionBase<Unit, TExtra> ignoreResult<TResult, TExtra>(ActionBase<TResult, TExtra> action) =>
            mapResult(FSharpFunc<TResult, Unit>.FromConverter(_ => null), action);

        /// <summary>Tells msg to target, with this actor as sender.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static ActionBase<Unit, TExtra> send<TMsg, TExtra>(TypedRefs.ICanTell<TMsg> target, TMsg msg) =>
            effect<Unit, TExtra>(ctx =>
            {
                target.Tell(msg, ctx.Self);
                return null;
            });

        /// <summary>This actor, typed for messages of type TMsg.</summary>
        public static ActionBase<TypedRefs.IActorRef<TMsg>, TExtra> getActor<TMsg, TExtra>() =>
            effect<TypedRefs.IActorRef<TMsg>, TExtra>(ctx => new TypedRefs.TypedActorRef<TMsg>(ctx.Self));

        /// <summary>The context of the actor the action runs in.</summary>
        public static ActionBase<IActorContext, TExtra> unsafeGetActorCtx<TExtra>() =>
            effect<IActorContext, TExtra>(ctx => ctx);

        public static ActionBase<Logger, TExtra> getLogger<TExtra>() =>
            effect<Logger, TExtra>(ctx => ctx.Logger);

        /// <summary>Makes a child of this actor: create gets the actor as its factory.</summary>
        public static ActionBase<TResult, TExtra> createChild<TResult, TExtra>(FSharpFunc<IActorRefFactory, TResult> create) =>
            effect<TResult, TExtra>(ctx => create.Invoke(ctx.ActorFactory));

        /// <summary>Stops this actor; the action goes no further.</summary>
        public static ActionBase<TResult, TExtra> stop<TResult, TExtra>() => ActionBase<TResult, TExtra>.Stop;

        /// <summary>Watches target: its Terminated message comes to this actor.</summary>
        public static ActionBase<Unit, TExtra> watch<TMsg, TExtra>(TypedRefs.IActorRef<TMsg> target) =>
            effect<Unit, TExtra>(ctx =>
            {
                ctx.Watch(target.Underlying);
                return null;
            });

        /// <summary>Tells msg to target after delay, through Akka's scheduler.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static ActionBase<ICancelable, TExtra> schedule<TMsg, TExtra>(TimeSpan delay, TypedRefs.IActorRef<TMsg> target, TMsg msg) =>
            effect<ICancelable, TExtra>(ctx => ctx.Scheduler.ScheduleTellOnceCancelable(delay, target.Underlying, msg, ctx.Self));

        /// <summary>Tells msg to target after delay, then every interval, through Akka's scheduler.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        public static ActionBase<ICancelable, TExtra> scheduleRepeatedly<TMsg, TExtra>(TimeSpan delay, TimeSpan interval, TypedRefs.IActorRef<TMsg> target, TMsg msg) =>
            effect<ICancelable, TExtra>(ctx => ctx.Scheduler.ScheduleTellRepeatedlyCancelable(delay, interval, target.Underlying, msg, ctx.Self));

        /// <summary>
        /// Registers handler, called (with the context, the message being handled and the error)
        /// when the actor crashes and Akka restarts it. Gives how often the actor has restarted.
        /// </summary>
        public static ActionBase<int, TExtra> setRestartHandler<TExtra>(FSharpFunc<Tuple<IActorContext, object, Exception>, Unit> handler) =>
            effect<int, TExtra>(ctx =>
            {
                var runtime = (Runtime.WorkflowContext)ctx;
                runtime.RestartHandlers.Add(handler);
                return runtime.Cell.Restarts;
            });
    }
}
