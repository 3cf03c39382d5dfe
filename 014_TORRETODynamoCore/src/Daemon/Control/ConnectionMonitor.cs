/*
 * Sets up a connection-monitor actor and the behavior values it switches between, built on
 * Akkling's function-based actors. connectionMonitor spawns the actor under the props' parent with
 * a ConnectionMonitorActor as its starting behavior. WatchConnection and WaitForTermination each
 * build a handler object that captures the shared props, the actor context and a connection
 * reference. WatchConnection also hands its handler two continuations that re-enter these two
 * builders with the same props and context, so a behavior can move to the next one by supplying
 * just a connection reference. StartConnection is a field-less message whose non-null instances
 * all compare equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akkling;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Daemon.Control.Common;
using static TORRETO.DynamoCore.Daemon.Control.DaemonConnection;
using Microsoft.FSharp.Core;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;

namespace TORRETO.DynamoCore.Daemon.Control {
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ConnectionMonitor {
        /// <summary>
        /// Builds the watching behavior for the current connection, where conn may be null. Each
        /// continuation fixes ps and ctx and leaves only the connection open. Building the handler
        /// does not call WatchConnection again, because the recursive call sits inside a lambda
        /// that runs only when a continuation is applied, so this does not recurse endlessly.
        /// </summary>
        internal static FSharpFunc<object, Effect<T>> WatchConnection<T>(
            ConnectionMonitorProps ps,
            Actor<object> ctx,
            IActorRef<CommandMsg>? conn)
        {
            // Applying this to a connection produces a fresh watching behavior with the same props
            // and context but the new reference.
            var watchConnection = FSharpFunc<IActorRef<CommandMsg>, FSharpFunc<object, Effect<T>>>.FromConverter(
                c => WatchConnection<T>(ps, ctx, c));
            var waitForTermination = FSharpFunc<IActorRef<CommandMsg>, FSharpFunc<object, Effect<T>>>.FromConverter(
                c => WaitForTermination<T>(ps, ctx, c));

            return new WatchConnectionHandler<T>(ps, ctx, conn, watchConnection, waitForTermination);
        }

        /// <summary>
        /// Unlike WatchConnection, this requires a non-null connection reference and passes no
        /// continuations to its handler.
        /// </summary>
        internal static FSharpFunc<object, Effect<T>> WaitForTermination<T>(
            ConnectionMonitorProps ps,
            Actor<object> ctx,
            IActorRef<CommandMsg> conn)
        {
            return new WaitForTerminationHandler<T>(ps, ctx, conn);
        }

        /// <summary>
        /// The child name is fixed, and Akka refuses two live children with the same name under one
        /// parent, so a second call on the same parent fails while the first monitor is alive.
        /// </summary>
        internal static IActorRef<object> connectionMonitor(ConnectionMonitorProps ps)
        {
            return Spawn.spawn<object>(
                     ps.parent,
                     "connection-monitor",
                     Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(
                         new ConnectionMonitorActor(ps)));
        }

        /// <summary>
        /// An immutable record of everything the monitor needs, set once in the constructor. The
        /// field indexes 0 to 5 give the declaration order that %+A printing follows.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class ConnectionMonitorProps {
            /// <summary>
            /// A factory that turns DaemonConnectionProps into a reference accepting CommandMsg,
            /// which is the connection type the behaviors carry.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpFunc<DaemonConnectionProps, IActorRef<CommandMsg>> instrumentConn { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal IActorRefFactory parent { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal EndPoint endpoint { get; }

            /// <summary>
            /// The actor that accepts CmdQueueMsg values.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal IActorRef<CmdQueueMsg> receiver { get; }

            /// <summary>
            /// The sink that is told ConnectionState values.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal ICanTell<ConnectionState> connStatePub { get; }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal string clientId { get; }

            /// <summary>
            /// Keeps fields and properties from being trimmed, since ToString's %+A reads them by
            /// reflection.
            /// </summary>
            [DynamicDependency(
                 DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                 DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                 typeof(ConnectionMonitorProps))]
            internal ConnectionMonitorProps(
                FSharpFunc<DaemonConnectionProps, IActorRef<CommandMsg>> instrumentConn,
                IActorRefFactory parent,
                EndPoint endpoint,
                IActorRef<CmdQueueMsg> receiver,
                ICanTell<ConnectionState> connStatePub,
                string clientId)
            {
                this.instrumentConn = instrumentConn;
                this.parent         = parent;
                this.endpoint       = endpoint;
                this.receiver       = receiver;
                this.connStatePub   = connStatePub;
                this.clientId       = clientId;
            }

            /// <summary>
            /// Prints the record with field names through reflective %+A formatting, so it costs
            /// more than a plain concatenation.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConnectionMonitorProps, string>>(
                    new PrintfFormat<FSharpFunc<ConnectionMonitorProps, string>, Unit, string, string, ConnectionMonitorProps>("%+A")
                  ).Invoke(this);
            }
        }

        /// <summary>
        /// A single-case union value with no payload, reached through the shared Instance. Equality
        /// and ordering only distinguish null from non-null, and the hash is the constant 0, so any
        /// two instances behave as equal in sets and dictionaries.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class StartConnection : IEquatable<StartConnection>, IStructuralEquatable,
            IComparable<StartConnection>, IComparable, IStructuralComparable {
            /// <summary>
            /// The instance returned by Instance. The constructor is internal, so other instances
            /// can exist, but they still compare equal to this one.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly StartConnection _unique_StartConnection = new StartConnection();

            [DynamicDependency(
                 DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                 DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                 DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                 typeof(StartConnection))]
            [DebuggerNonUserCode]
            internal StartConnection()
            { }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static StartConnection Instance { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_StartConnection; }

            /// <summary>
            /// The sole case has tag 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [DebuggerNonUserCode] get => 0;
            }

            /// <summary>
            /// Feeds the DebuggerDisplay attribute, so debugger views show the %A rendering instead
            /// of the type name.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal string __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StartConnection, string>>(
                    new PrintfFormat<FSharpFunc<StartConnection, string>, Unit, string, string, StartConnection>("%+0.8A")
                  ).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StartConnection, string>>(
                    new PrintfFormat<FSharpFunc<StartConnection, string>, Unit, string, string, StartConnection>("%+A")
                  ).Invoke(this);
            }

            /// <summary>
            /// A C# instance call on a null receiver throws before entering the method, so `this`
            /// is non-null here. The result is 0 for any non-null obj and 1 for null; for example,
            /// Instance.CompareTo(null) gives 1.
            /// </summary>
            public int CompareTo(StartConnection? obj)
            {
                if (this != null) {
                    if (obj != null) { return 0; }

                    return 1;
                }

                if (obj != null) { return -1; }

                return 0;
            }

            /// <summary>
            /// A non-null object of another type throws InvalidCastException on this cast, while
            /// null passes through and yields 1.
            /// </summary>
            public int CompareTo(object? obj)
            {
                return CompareTo((StartConnection?)obj);
            }

            /// <summary>
            /// The comparer is never consulted. A null obj casts cleanly and gives 1, and another
            /// type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (StartConnection)obj;
                if (this != null) {
                    if (other != null) { return 0; }

                    return 1;
                }

                if (other != null) { return -1; }

                return 0;
            }

            /// <summary>
            /// A constant hash is consistent with an equality that treats every non-null instance
            /// as equal.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The comparer is ignored, and the result is true exactly when obj is non-null.
            /// </summary>
            internal bool Equals(StartConnection? obj, IEqualityComparer comp)
            {
                if (this != null) { return obj != null; }

                return !(obj != null);
            }

            /// <summary>
            /// Null or any non-StartConnection object fails the pattern and yields false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is StartConnection other ? Equals(other, comp) : false;
            }

            public bool Equals(StartConnection? obj)
            {
                if (this != null) { return obj != null; }

                return !(obj != null);
            }

            public sealed override bool Equals(object? obj)
            {
                return obj is StartConnection other ? Equals(other) : false;
            }
        }

        [Serializable]
        internal sealed partial class WatchConnectionHandler<T> : FSharpFunc<object, Effect<T>> {
            /// <summary>
            /// The captured state for one watching step. The fields are public and mutable, so
            /// changing one after construction changes what this handler sees.
            /// </summary>
            public ConnectionMonitorProps ps;
            public Actor<object> ctx;
            public IActorRef<CommandMsg>? conn;
            /// <summary>
            /// Continuation back into WatchConnection with the same ps and ctx.
            /// </summary>
            public FSharpFunc<IActorRef<CommandMsg>, FSharpFunc<object, Effect<T>>> watchConnection;
            /// <summary>
            /// Continuation into WaitForTermination with the same ps and ctx.
            /// </summary>
            public FSharpFunc<IActorRef<CommandMsg>, FSharpFunc<object, Effect<T>>> waitForTermination;

            [DebuggerNonUserCode]
            internal WatchConnectionHandler(
                ConnectionMonitorProps ps,
                Actor<object> ctx,
                IActorRef<CommandMsg>? conn,
                FSharpFunc<IActorRef<CommandMsg>, FSharpFunc<object, Effect<T>>> watchConnection,
                FSharpFunc<IActorRef<CommandMsg>, FSharpFunc<object, Effect<T>>> waitForTermination)
            {
                this.ps                 = ps;
                this.ctx                = ctx;
                this.conn               = conn;
                this.watchConnection    = watchConnection;
                this.waitForTermination = waitForTermination;
            }
        }

        [Serializable]
        internal sealed partial class WaitForTerminationHandler<T> : FSharpFunc<object, Effect<T>> {
            /// <summary>
            /// The captured state for the waiting step. It gets no continuations, and conn is
            /// non-nullable here, unlike in WatchConnectionHandler.
            /// </summary>
            public ConnectionMonitorProps ps;
            public Actor<object> ctx;
            public IActorRef<CommandMsg> conn;

            [DebuggerNonUserCode]
            internal WaitForTerminationHandler(
                ConnectionMonitorProps ps,
                Actor<object> ctx,
                IActorRef<CommandMsg> conn)
            {
                this.ps   = ps;
                this.ctx  = ctx;
                this.conn = conn;
            }
        }

        [Serializable]
        internal sealed partial class ConnectionMonitorActor : FSharpFunc<Actor<object>, Effect<object>> {
            /// <summary>
            /// The props the starting behavior is built from. connectionMonitor passes this object
            /// as the FunActor's behavior function, mapping the actor context to its first effect.
            /// </summary>
            public ConnectionMonitorProps ps;

            [DebuggerNonUserCode]
            internal ConnectionMonitorActor(ConnectionMonitorProps ps)
            {
                this.ps = ps;
            }
        }
    }
}
