// Stand-in for Akkling (not served by the registry), written from the project's call sites:
// the actor { } computation expression (module Akkling.ComputationExpressions) in its compiled
// form: builder calls that make Effects.
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using static Akkling.Actors;

namespace Akkling
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ComputationExpressions
    {
        public sealed class ActorBuilder
        {
            /// <summary>let! msg = ctx.Receive(): waits for the next message and hands it to f.</summary>
            public Effect<T> Bind<T>(IO<T> receive, FSharpFunc<T, Effect<T>> f) => new Become<T>(f);

            public Effect<T> ReturnFrom<T>(Effect<T> effect) => effect;

            public Effect<T> Zero<T>() => ActorEffect<T>.Ignore;

            public FSharpFunc<Unit, Effect<T>> Delay<T>(FSharpFunc<Unit, Effect<T>> f) => f;

            public Effect<T> Run<T>(FSharpFunc<Unit, Effect<T>> f) => f.Invoke(null);

            /// <summary>Runs first, then the rest; when first waits for a message the rest runs
            /// after that message has been handled.</summary>
            public Effect<T> Combine<T>(Effect<T> first, FSharpFunc<Unit, Effect<T>> rest)
            {
                if (first is Become<T> become)
                    return new Become<T>(FSharpFunc<T, Effect<T>>.FromConverter(message => Combine(become.Next.Invoke(message), rest)));
                if (first == null || (first is ActorEffect<T> effect && effect.IsIgnore))
                    return rest.Invoke(null);
                return new CombinedEffect<T>(first, rest.Invoke(null));
            }

            /// <summary>Runs body for each element in turn.</summary>
            public Effect<T> For<TElement, T>(IEnumerable<TElement> source, FSharpFunc<TElement, Effect<T>> body)
            {
                var enumerator = source.GetEnumerator();
                return ForRest(enumerator, body);
            }

            private Effect<T> ForRest<TElement, T>(IEnumerator<TElement> enumerator, FSharpFunc<TElement, Effect<T>> body)
            {
                if (!enumerator.MoveNext())
                {
                    enumerator.Dispose();
                    return ActorEffect<T>.Ignore;
                }
                var current = enumerator.Current;
                return Combine(body.Invoke(current), FSharpFunc<Unit, Effect<T>>.FromConverter(_ => ForRest(enumerator, body)));
            }

            /// <summary>Runs body while cond holds.</summary>
            public Effect<T> While<T>(FSharpFunc<Unit, bool> cond, FSharpFunc<Unit, Effect<T>> body) =>
                cond.Invoke(null)
                    ? Combine(body.Invoke(null), FSharpFunc<Unit, Effect<T>>.FromConverter(_ => While(cond, body)))
                    : ActorEffect<T>.Ignore;

            /// <summary>Runs body; an exception (also in a later message's handling, when body waits
            /// for messages) goes to handler.</summary>
            public Effect<T> TryWith<T>(FSharpFunc<Unit, Effect<T>> body, FSharpFunc<Exception, Effect<T>> handler)
            {
                Effect<T> effect;
                try
                {
                    effect = body.Invoke(null);
                }
                catch (Exception e)
                {
                    return handler.Invoke(e);
                }
                if (effect is Become<T> become)
                    return new Become<T>(FSharpFunc<T, Effect<T>>.FromConverter(message =>
                        TryWith(FSharpFunc<Unit, Effect<T>>.FromConverter(_ => become.Next.Invoke(message)), handler)));
                return effect;
            }

            /// <summary>Runs body, then compensation (also when body throws).</summary>
            public Effect<T> TryFinally<T>(FSharpFunc<Unit, Effect<T>> body, FSharpFunc<Unit, Unit> compensation)
            {
                Effect<T> effect;
                try
                {
                    effect = body.Invoke(null);
                }
                catch
                {
                    compensation.Invoke(null);
                    throw;
                }
                if (effect is Become<T> become)
                    return new Become<T>(FSharpFunc<T, Effect<T>>.FromConverter(message =>
                        TryFinally(FSharpFunc<Unit, Effect<T>>.FromConverter(_ => become.Next.Invoke(message)), compensation)));
                compensation.Invoke(null);
                return effect;
            }
        }

        /// <summary>Two effects applied in order (e.g. Persist followed by Stop).</summary>
        internal sealed class CombinedEffect<T> : Effect<T>
        {
            private readonly Effect<T> first;
            private readonly Effect<T> second;

            internal CombinedEffect(Effect<T> first, Effect<T> second)
            {
                this.first = first;
                this.second = second;
            }

            public bool WasHandled() => first.WasHandled() && (second == null || second.WasHandled());

            public void OnApplied(Actor<T> context, object message)
            {
                first.OnApplied(context, message);
                second?.OnApplied(context, message);
            }
        }

        internal static readonly ActorBuilder _actor = new ActorBuilder();

        /// <summary>The actor { } builder.</summary>
        public static ActorBuilder actor => _actor;
    }
}
