// Stand-in for Akkling (not served by the registry), written from the project's call sites:
// the typed props (Akkling.Props.Props<T>), turned into Akka props on spawn.
using System;
using Akka.Actor;
using Microsoft.FSharp.Core;

namespace Akkling.Props
{
    /// <summary>How to make an actor that takes messages of type T.</summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Props<T>
    {
        public Props(Type actorType, object[] args)
        {
            ActorType = actorType;
            Args = args;
        }

        public Type ActorType { get; }

        public object[] Args { get; }

        /// <summary>Props of an actor of type TActor made with the behaviour receive
        /// (FunActor: Actor&lt;T&gt; -> Effect; FunPersistentActor: Eventsourced&lt;T&gt; -> Effect).</summary>
        public static Props<T> Create<TActor, TContext, TMessage>(FSharpFunc<TContext, Akkling.Actors.Effect<TMessage>> receive)
            where TActor : ActorBase =>
            new Props<T>(typeof(TActor), new object[] { receive });

        /// <summary>The Akka props.</summary>
        public Akka.Actor.Props ToProps() => Akka.Actor.Props.Create(ActorType, Args);
    }
}
