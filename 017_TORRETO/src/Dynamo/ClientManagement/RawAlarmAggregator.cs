/*
 * Defines the pieces of an Akkling actor that takes single `RawAlarmUpdate` messages and holds a
 * list of them, using the project's pub/sub helpers. `Actors` pairs two typed actor references:
 * one accepts subscriptions for whole lists of updates, and the other accepts individual updates.
 * `Actors` behaves as an immutable value with structural equality, hashing and ordering.
 * `InitialBehavior` and `ReceiveBehavior` return function objects that capture the
 * `PubSubSystemFull` instance and, for the receive side, the current list of updates. A new
 * closure is built for each list value rather than changing the old one.
 */
using System;
using System.Collections;
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.AkkaUtilities.SimplePersist;
using static TORRETO.DynamoCore.Instrument.Info.Types;
using static Akkling.ActorRefs;

#nullable enable

namespace TORRETO.Dynamo.ClientManagement
{
    
    /// <summary>
    /// This actor will receive `RawAlarmUpdate`s and forward them
    /// to the client when asked without modification.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class RawAlarmAggregator
    {
        /// <summary>
        /// Immutable value pairing the subscription endpoint and the update endpoint. Two instances
        /// count as equal only when both references match.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Actors : IEquatable<Actors>, IStructuralEquatable, IComparable<Actors>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Endpoint that accepts `Subscribe` requests whose payload type is a whole list of
            /// updates, so subscribers are sent lists rather than single updates.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public IActorRef<Subscribe<FSharpList<RawAlarmUpdate>>> sub
            { get; }

            /// <summary>
            /// Endpoint that accepts one `RawAlarmUpdate` at a time.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public IActorRef<RawAlarmUpdate> recv
            { get; }

            public Actors(IActorRef<Subscribe<FSharpList<RawAlarmUpdate>>> sub, IActorRef<RawAlarmUpdate> recv)
            {
                this.sub = sub;
                this.recv = recv;
            }

            public override string ToString()
            {
                // The `%+A` format prints the record structurally, with each field name and its
                // value.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Actors, string>, Unit, string, string, Actors>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by `sub` first and uses `recv` only to break ties. A null argument makes this
            /// instance compare greater (1), so null sorts first.
            /// </summary>
            public int CompareTo(Actors obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            LanguagePrimitives.GenericComparer,
                            this.sub,
                            obj.sub
                        );

                        // Any nonzero result from `sub` decides the order, so `recv` is only
                        // compared when the two `sub` values tie.
                        if (num < 0)
                        {
                            return num;
                        }

                        if (num > 0)
                        {
                            return num;
                        }

                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            LanguagePrimitives.GenericComparer,
                            this.recv,
                            obj.recv
                        );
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
            /// The cast throws `InvalidCastException` when a non-null argument is not an `Actors`.
            /// A null argument passes the cast and compares as 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Actors)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but the caller's comparer is passed down to
            /// both field comparisons.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var uu = (Actors)obj;

                if (this != null)
                {
                    if ((Actors)obj != null)
                    {
                        var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            comp,
                            this.sub,
                            uu.sub
                        );

                        if (num < 0)
                        {
                            return num;
                        }

                        if (num > 0)
                        {
                            return num;
                        }

                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            comp,
                            this.recv,
                            uu.recv
                        );
                    }

                    return 1;
                }
                else
                {
                    if ((Actors)obj != null)
                    {
                        return -1;
                    }

                    return 0;
                }
            }

            /// <summary>
            /// Mixes `recv` in first and then `sub`, so swapping the order would change every hash.
            /// For example, if `recv` hashes to 1640531527, then n becomes 0 and the result is
            /// simply -1640531527 plus the hash of `sub`.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int n = 0;
                    n = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.recv) + ((n << 6) + (n >> 2)));
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.sub) + ((n << 6) + (n >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the hash agrees with `Equals(Actors)`.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Uses `as` rather than a cast, so an argument of another type returns false instead
            /// of throwing. Both fields are checked with the supplied comparer.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    var uu = obj as Actors;

                    if (uu != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.sub, uu.sub)
                            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.recv, uu.recv);
                    }

                    return false;
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Returns true only when both `sub` and `recv` are equal. A null argument gives false.
            /// </summary>
            public bool Equals(Actors obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(
                            this.sub,
                            obj.sub
                        ) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(
                            this.recv,
                            obj.recv
                        );
                    }
                    return false;
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Returns false for null or any non-`Actors` object, and otherwise defers to the typed
            /// `Equals`.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var uu = obj as Actors;
                if (uu != null)
                {
                    return this.Equals(uu);
                }
                return false;
            }
        }

        /// <summary>
        /// Each call wraps the given list in a fresh closure. Moving to a new list of updates
        /// therefore means calling this again with that list, not editing an existing closure.
        /// </summary>
        internal static FSharpFunc<RawAlarmUpdate, BehaviorResult<FSharpList<RawAlarmUpdate>, RawAlarmUpdate>> ReceiveBehavior(PubSubSystemFull<FSharpList<RawAlarmUpdate>> pubSub, FSharpList<RawAlarmUpdate> state)
        {
            return new RawAlarmAggregator.
                   ReceiveClosure(pubSub, state);
        }

        /// <summary>
        /// Returns a curried function: it takes the context, then an initial list, and yields a
        /// pair of the receive function and a list. `TContext` is left generic, so it is not tied
        /// to one context type.
        /// </summary>
        internal static FSharpFunc<TContext, FSharpFunc<FSharpList<RawAlarmUpdate>, Tuple<FSharpFunc<RawAlarmUpdate, BehaviorResult<FSharpList<RawAlarmUpdate>, RawAlarmUpdate>>, FSharpList<RawAlarmUpdate>>>> InitialBehavior<TContext>(PubSubSystemFull<FSharpList<RawAlarmUpdate>> pubSub)
        {
            return new InitialClosure<TContext>(pubSub);
        }

        [Serializable]
        internal sealed partial class ReceiveClosure : FSharpFunc<RawAlarmUpdate, BehaviorResult<FSharpList<RawAlarmUpdate>, RawAlarmUpdate>>
        {
            /// <summary>
            /// A public mutable field that is shared by reference with whoever built this closure.
            /// </summary>
            public PubSubSystemFull<FSharpList<RawAlarmUpdate>> pubSub;

            /// <summary>
            /// The list of updates that this closure was built around.
            /// </summary>
            public FSharpList<RawAlarmUpdate> state;

            internal ReceiveClosure(PubSubSystemFull<FSharpList<RawAlarmUpdate>> pubSub, FSharpList<RawAlarmUpdate> state)
            {
                this.pubSub = pubSub;
                this.state = state;
            }
        }

        [Serializable]
        internal sealed partial class InitialClosure<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpList<RawAlarmUpdate>, Tuple<FSharpFunc<RawAlarmUpdate, BehaviorResult<FSharpList<RawAlarmUpdate>, RawAlarmUpdate>>, FSharpList<RawAlarmUpdate>>>
        {
            public PubSubSystemFull<FSharpList<RawAlarmUpdate>> pubSub;

            internal InitialClosure(PubSubSystemFull<FSharpList<RawAlarmUpdate>> pubSub)
            {
                this.pubSub = pubSub;
            }
        }
    }
}
