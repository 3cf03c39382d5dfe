using Akka.Actor;
using Akkling;
using static Akkling.Actors;
using Akkling.Persistence;
using Akkling.Props;
using Microsoft.FSharp.Core;
using NLog;

namespace TORRETO.AkkaUtilities
{
    public static class PersistenceError
    {
        internal static readonly Logger logger = LogManager.GetLogger("AkkaUtilities.PersistenceError");

        internal sealed record PersistFailed(PersistentLifecycleEvent Item);

        public static void startErrorHandler(ActorSystem sys, FSharpFunc<PersistentLifecycleEvent, Unit> onError)
        {
            var behavior = FuncConvert.FromFunc<Actor<PersistFailed>, Effect<PersistFailed>>(ctx =>
                ComputationExpressions.actor.Bind(
                    ctx.Receive(),
                    FuncConvert.FromFunc<PersistFailed, Effect<PersistFailed>>(msg =>
                    {
                        var err = msg.Item;
                        logger.Error($"Persistence failure: {err}");
                        // The log entry is written before the handler runs.
                        onError.Invoke(err);
                        // Each message is handled once; the behaviour stays in place after
                        // Ignore, so the actor reacts to every PersistFailed it receives.
                        return ActorEffect<PersistFailed>.Ignore;
                    })));

            // The actor name is fixed, so a second call on the same actor system fails because the
            // name is already taken.
            Spawn.spawn(
                sys,
                "torreto-akka-utilities-persistence-error",
                Props<PersistFailed>.Create<FunActor<PersistFailed>, Actor<PersistFailed>, PersistFailed>(behavior));
        }

        /// <summary>
        /// (|PersistenceError|_|): Some () when the message is a failed replay or a failed or
        /// rejected write; the failure is then handed to the error handler actor of sys.
        /// </summary>
        [CompilationSourceName("|PersistenceError|_|")]
        public static FSharpOption<Unit> __na466c1886c6adcd87dfd251c(ActorSystem sys, object msg)
        {
            if (msg is PersistentLifecycleEvent err && !err.IsReplaySucceed)
            {
                sys.ActorSelection("/user/torreto-akka-utilities-persistence-error").Tell(new PersistFailed(err), Akka.Actor.ActorRefs.NoSender);
                return FSharpOption<Unit>.Some(null);
            }
            return null;
        }

        public static FSharpOption<Unit> TryMatch(ActorSystem sys, object msg) => __na466c1886c6adcd87dfd251c(sys, msg);
    }
}
