// Stand-in for Akkling (not served by the registry), written from the project's call sites:
// spawning (module Akkling.Spawn). Spawning makes a real Akka actor.
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Akkling.Actors;

namespace Akkling
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Spawn
    {
        /// <summary>Spawns an actor under the factory (actor system or actor context); a null name
        /// lets Akka name it.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static IActorRef<T> spawn<T>(IActorRefFactory factory, string name, Akkling.Props.Props<T> props)
        {
            var akkaProps = props.ToProps();
            var actorRef = string.IsNullOrEmpty(name) ? factory.ActorOf(akkaProps) : factory.ActorOf(akkaProps, name);
            return new TypedActorRef<T>(actorRef);
        }

        /// <summary>Spawns an actor with a name chosen by Akka.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static IActorRef<T> spawnAnonymous<T>(IActorRefFactory factory, Akkling.Props.Props<T> props) =>
            spawn(factory, null, props);

        /// <summary>A behaviour that calls fn for every message and keeps going.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Effect<T> actorOf<T, TEffect>(FSharpFunc<T, TEffect> fn, Actor<T> mailbox) where TEffect : Effect<T> =>
            new Become<T>(FSharpFunc<T, Effect<T>>.FromConverter(message => fn.Invoke(message)));

        /// <summary>A behaviour that calls fn with the actor and every message and keeps going.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Effect<T> actorOf2<T, TEffect>(FSharpFunc<Actor<T>, FSharpFunc<T, TEffect>> fn, Actor<T> mailbox) where TEffect : Effect<T> =>
            new Become<T>(FSharpFunc<T, Effect<T>>.FromConverter(message => fn.Invoke(mailbox).Invoke(message)));
    }
}
