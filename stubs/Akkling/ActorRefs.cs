// Stand-in for Akkling (not served by the registry), written from the project's call sites:
// the typed actor references (module Akkling.ActorRefs). A typed reference wraps an Akka
// IActorRef; Tell and Ask hand on to Akka.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Util;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Akkling
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ActorRefs
    {
        /// <summary>Something a message of type T can be told or asked to.</summary>
        public interface ICanTell<T>
        {
            void Tell(T message, IActorRef sender);

            FSharpAsync<TResponse> Ask<TResponse>(T message, FSharpOption<TimeSpan> timeout);
        }

        /// <summary>The Akka reference behind a typed one.</summary>
        public interface IInternalTypedActorRef
        {
            IActorRef Underlying { get; }
        }

        public interface IActorRef<T> : ICanTell<T>, IInternalTypedActorRef, IComparable, IStructuralEquatable, IStructuralComparable
        {
            ActorPath Path { get; }

            /// <summary>The same actor, seen as taking messages of type U.</summary>
            IActorRef<U> Retype<U>();

            void Forward(T message, IActorContext context);
        }

        [Serializable]
        public sealed class TypedActorRef<T> : IActorRef<T>, IEquatable<TypedActorRef<T>>, IComparable<TypedActorRef<T>>, ISurrogated
        {
            public TypedActorRef(IActorRef underlying)
            {
                Underlying = underlying;
            }

            public IActorRef Underlying { get; }

            public ActorPath Path => Underlying.Path;

            public void Tell(T message, IActorRef sender) => Underlying.Tell(message, sender);

            public FSharpAsync<TResponse> Ask<TResponse>(T message, FSharpOption<TimeSpan> timeout) =>
                FSharpAsync.AwaitTask(AskTask<TResponse>(Underlying, message, timeout));

            public IActorRef<U> Retype<U>() => new TypedActorRef<U>(Underlying);

            public void Forward(T message, IActorContext context) => Underlying.Tell(message, context.Sender);

            public ISurrogate ToSurrogate(ActorSystem system) => new TypedActorRefSurrogate<T>(Underlying);

            public bool Equals(TypedActorRef<T> other) => other != null && Underlying.Equals(other.Underlying);

            public override bool Equals(object obj) =>
                obj is IInternalTypedActorRef other ? Underlying.Equals(other.Underlying) : false;

            public override int GetHashCode() => Underlying.GetHashCode();

            public int CompareTo(TypedActorRef<T> other) => other == null ? 1 : Underlying.CompareTo(other.Underlying);

            public int CompareTo(object obj) =>
                obj is IInternalTypedActorRef other ? Underlying.CompareTo(other.Underlying) : Underlying.CompareTo(obj);

            public int CompareTo(object obj, IComparer comparer) => CompareTo(obj);

            public bool Equals(object obj, IEqualityComparer comparer) => Equals(obj);

            public int GetHashCode(IEqualityComparer comparer) => GetHashCode();

            public override string ToString() => Underlying.ToString();
        }

        /// <summary>Serialized form of a typed reference: the Akka reference it wraps.</summary>
        public sealed class TypedActorRefSurrogate<T> : ISurrogate
        {
            public TypedActorRefSurrogate(IActorRef wrapped)
            {
                Wrapped = wrapped;
            }

            public IActorRef Wrapped { get; }

            public ISurrogated FromSurrogate(ActorSystem system) => new TypedActorRef<T>(Wrapped);
        }

        /// <summary>Asks through Akka. A missing timeout waits as long as Akka's default ask timeout.</summary>
        internal static async Task<TResponse> AskTask<TResponse>(ICanTell target, object message, FSharpOption<TimeSpan> timeout)
        {
            object reply = await target.Ask<object>(message, timeout == null ? (TimeSpan?)null : timeout.Value).ConfigureAwait(false);
            if (reply is Status.Failure failure)
                throw failure.Cause;
            return (TResponse)reply;
        }

        /// <summary>Types an untyped Akka reference.</summary>
        public static IActorRef<T> typed<T>(IActorRef actorRef) => new TypedActorRef<T>(actorRef);

        /// <summary>The Akka reference behind a typed one.</summary>
        public static IActorRef untyped<T>(IActorRef<T> typedRef) => typedRef.Underlying;

        public static IActorRef<U> retype<T, U>(IActorRef<T> typedRef) => typedRef.Retype<U>();

        /// <summary>Tells a message with the current actor (or no one) as sender (operator &lt;!).</summary>
        public static void tell<T>(ICanTell<T> target, T message) =>
            target.Tell(message, ActorCell.GetCurrentSelfOrNoSender());

        [CompilationSourceName("<!")]
        public static void op_LessBang<T>(ICanTell<T> target, T message) => tell(target, message);

        /// <summary>Asks a message, answer as an Async (operator &lt;?).</summary>
        public static FSharpAsync<TResponse> ask<T, TResponse>(ICanTell<T> target, T message) =>
            target.Ask<TResponse>(message, null);

        [CompilationSourceName("<?")]
        public static FSharpAsync<TResponse> op_LessQmark<T, TResponse>(ICanTell<T> target, T message) =>
            target.Ask<TResponse>(message, null);

        /// <summary>Stops the actor gracefully (Akka's GracefulStop); the task ends when it has stopped.</summary>
        public static Task<bool> GracefulStop<T>(this IActorRef<T> target) =>
            target.Underlying.GracefulStop(TimeSpan.FromSeconds(10));
    }
}
