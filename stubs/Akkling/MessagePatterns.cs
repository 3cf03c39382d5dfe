// Stand-in for Akkling (not served by the registry), written from the project's call sites:
// active patterns over Akka's system messages (module Akkling.MessagePatterns), under the
// compiled names the callers use.
using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;

namespace Akkling
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MessagePatterns
    {
        /// <summary>(|Terminated|_|): Some (actor, existence confirmed, address terminated) when the
        /// message is Akka's Terminated.</summary>
        [CompilationSourceName("|Terminated|_|")]
        public static FSharpOption<Tuple<IActorRef<T>, bool, bool>> __n82f3c05996c55cb86bdd0193<T>(object message) =>
            message is Terminated terminated
                ? FSharpOption<Tuple<IActorRef<T>, bool, bool>>.Some(Tuple.Create<IActorRef<T>, bool, bool>(
                    new TypedActorRef<T>(terminated.ActorRef), terminated.ExistenceConfirmed, terminated.AddressTerminated))
                : null;
    }
}
