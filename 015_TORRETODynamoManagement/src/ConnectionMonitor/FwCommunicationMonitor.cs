/*
 * Defines the FwCommunicationMonitorMsg message type and the behavior of the actor that runs the
 * monitor. FwCommunicationMonitorMsg has two cases, HasError, which carries an error string, and a
 * single shared NoError. Its equality, ordering and hashing are all built on an integer Tag. spawn
 * puts the actor context and the publisher reference into a State record and starts
 * handleMessages, which takes one message at a time and calls itself again with the same State.
 */
using System;
using System.Collections;
using Akkling;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management.ConnectionMonitor
{
    public static class FwCommunicationMonitor
    {
        [Serializable]
        public abstract class FwCommunicationMonitorMsg : IEquatable<FwCommunicationMonitorMsg>, IStructuralEquatable, IComparable<FwCommunicationMonitorMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The one NoError instance, returned by NoError on every access; no other shown code
            /// constructs _NoError.
            /// </summary>
            internal static readonly FwCommunicationMonitorMsg _unique_NoError = new _NoError();

            /// <summary>
            /// An internal constructor stops classes outside this assembly from adding cases.
            /// </summary>
            internal FwCommunicationMonitorMsg()
            {
            }

            public static FwCommunicationMonitorMsg NewHasError(string error)
            {
                return new HasError(error);
            }

            public bool IsHasError => this is HasError;

            public static FwCommunicationMonitorMsg NoError => _unique_NoError;

            public bool IsNoError => this is _NoError;

            /// <summary>
            /// Tag is 0 for HasError and 1 for NoError, and ordering, equality and hashing all
            /// check it first.
            /// </summary>
            public int Tag => this is _NoError ? 1 : 0;

            public override string ToString()
            {
                if (this is HasError hasError)
                {
                    // A null error prints as HasError null; otherwise the error is quoted, e.g.
                    // HasError "timeout".
                    return hasError.error == null ? "HasError null" : "HasError \"" + hasError.error + "\"";
                }
                return "NoError";
            }

            public int CompareTo(FwCommunicationMonitorMsg obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int thisTag = Tag;
                int otherTag = obj.Tag;
                if (thisTag != otherTag)
                {
                    // Different cases order by the tag difference, so HasError compared with
                    // NoError gives 0 - 1 = -1 and sorts first.
                    return thisTag - otherTag;
                }
                if (this is HasError thisError)
                {
                    // Two HasError values order by an ordinal comparison of their errors; the cast
                    // holds because equal tags mean obj is HasError too.
                    return string.CompareOrdinal(thisError._error, ((HasError)obj)._error);
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                // A null argument reaches the typed overload and returns 1, while an object of
                // another type makes the cast throw InvalidCastException.
                return CompareTo((FwCommunicationMonitorMsg)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer argument is not used, so the result is the same as the
                // single-argument overload.
                return CompareTo((FwCommunicationMonitorMsg)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is HasError hasError)
                {
                    string error = hasError._error;
                    // HasError hashes as a fixed offset plus the string's hash, with a null error
                    // counting as 0, while NoError hashes to its Tag, 1.
                    return -1640531527 + (error == null ? 0 : error.GetHashCode());
                }
                return Tag;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // as turns an object of another type into null, which the typed overload answers
                // with false; the comparer is not consulted.
                return Equals(obj as FwCommunicationMonitorMsg);
            }

            public bool Equals(FwCommunicationMonitorMsg obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (Tag != obj.Tag)
                {
                    return false;
                }
                if (this is HasError thisError)
                {
                    // string.Equals is ordinal here and treats two null errors as equal.
                    return string.Equals(thisError._error, ((HasError)obj)._error);
                }
                return true;
            }

            public sealed override bool Equals(object obj)
            {
                return obj is FwCommunicationMonitorMsg msg && Equals(msg);
            }

            [Serializable]
            public class HasError : FwCommunicationMonitorMsg
            {
                internal readonly string _error;

                internal HasError(string error)
                {
                    _error = error;
                }

                public string error => _error;
            }

            [Serializable]
            internal class _NoError : FwCommunicationMonitorMsg
            {
                internal _NoError()
                {
                }
            }
        }

        /// <summary>
        /// Returns the actor body as an F# function: given the actor context, it builds a State
        /// holding that context and pub, then enters the receive loop.
        /// </summary>
        public static FSharpFunc<Actor<object>, Effect<object>> spawn(IActorRef<FwCommunicationMonitorMsg> pub)
        {
            return FuncConvert.FromFunc<Actor<object>, Effect<object>>(
                ctx => Private.handleMessages(new Private.State(ctx, pub)));
        }

        internal static class Private
        {
            internal static Effect<object> handleMessages(State state)
            {
                // Waits for one message and maps it to the empty Zero effect. It then combines
                // that effect with a call to handleMessages on the same State, so the actor keeps
                // looping from message to message without its state changing.
                return ComputationExpressions.actor.Combine<object>(
                    ComputationExpressions.actor.Bind<object>(
                        state.ctx.Receive(),
                        FuncConvert.FromFunc<object, Effect<object>>(_ => ComputationExpressions.actor.Zero<object>())),
                    FuncConvert.FromFunc<Unit, Effect<object>>(_ => handleMessages(state)));
            }

            [Serializable]
            internal sealed class State : IEquatable<State>
            {
                internal State(Actor<object> ctx, IActorRef<FwCommunicationMonitorMsg> fwCommMonitorPub)
                {
                    this.ctx = ctx;
                    this.fwCommMonitorPub = fwCommMonitorPub;
                }

                internal Actor<object> ctx { get; }

                internal IActorRef<FwCommunicationMonitorMsg> fwCommMonitorPub { get; }

                public override string ToString()
                {
                    return "{ ctx = " + ctx + "; fwCommMonitorPub = " + fwCommMonitorPub + " }";
                }

                public bool Equals(State obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }
                    // Both fields are compared with object.Equals, which counts two nulls as
                    // equal.
                    return Equals(ctx, obj.ctx) && Equals(fwCommMonitorPub, obj.fwCommMonitorPub);
                }

                public override bool Equals(object obj)
                {
                    return obj is State state && Equals(state);
                }

                public override int GetHashCode()
                {
                    int hash = 0;
                    // The hash starts at 0, so this first step is just the offset plus the
                    // publisher's hash. The next step shifts that result left 6 and right 2 before
                    // adding the offset and the context's hash, and null fields count as 0.
                    hash = -1640531527 + ((fwCommMonitorPub == null ? 0 : fwCommMonitorPub.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + ((ctx == null ? 0 : ctx.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }
        }
    }
}
