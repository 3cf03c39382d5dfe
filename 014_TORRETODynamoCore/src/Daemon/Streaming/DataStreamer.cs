/*
 * Spawns one streaming actor per daemon endpoint, which sits between a connection monitor and two
 * receivers. Inside the actor's setup, start creates two children: a transform that wraps each
 * Slice in a DataMsg tagged with the daemon type and sends it to dataRecv, and a connection
 * monitor that feeds that transform and reports state to connStateRecv. processData then handles
 * commands: pause messages go to the monitor, and any other command stops the actor.
 */
using Akka.Actor;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using TORRETO.AkkaUtilities;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;

namespace TORRETO.DynamoCore.Daemon.Streaming;
public static class DataStreamer
{
    /// <summary>
    /// Immutable record of which daemon produced a slice. Equality, ordering and hashing all use
    /// both fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DataMsg : IEquatable<DataMsg>, IStructuralEquatable, IComparable<DataMsg>, IComparable, IStructuralComparable
    {
        public DataMsg(DaemonTypes.DaemonType daemon, Slices.Slice slice)
        {
            this.daemon = daemon;
            this.slice = slice;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DaemonTypes.DaemonType daemon { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Slices.Slice slice { get; }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<DataMsg, string>, Unit, string, string, DataMsg>("%+A")).Invoke(this);

        public int CompareTo(DataMsg obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((DataMsg)obj);

        /// <summary>
        /// Orders by daemon first, and slice only breaks ties. A null other returns 1, so null
        /// sorts before any instance. Casting an object that is not a DataMsg throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DataMsg)obj;
            if (other == null)
            {
                return 1;
            }
            int result = daemon.CompareTo(other.daemon, comp);
            if (result != 0)
            {
                return result;
            }
            return slice.CompareTo(other.slice, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            unchecked
            {
                int hash = 0;
                // Folds slice first, then daemon, each time mixing in shifted copies of the
                // running hash. Starting from 0, the first step yields -1640531527 plus the slice
                // hash. unchecked lets the additions and shifts wrap instead of throwing.
                hash = -1640531527 + (slice.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (daemon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// A null argument gives false. Both fields must match under the supplied comparer.
        /// </summary>
        public bool Equals(DataMsg obj, IEqualityComparer comp) =>
            obj != null && daemon.Equals(obj.daemon, comp) && slice.Equals(obj.slice, comp);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is DataMsg other && Equals(other, comp);

        public bool Equals(DataMsg obj) =>
            obj != null && daemon.Equals(obj.daemon) && slice.Equals(obj.slice);

        public sealed override bool Equals(object obj) =>
            obj is DataMsg other && Equals(other);
    }

    /// <summary>
    /// Each call waits for one message. Returning processData again re-arms the receive with the
    /// same monitor reference, which is how the loop continues.
    /// </summary>
    internal static Effect<Types.DataStreamerCommand> processData(Actor<Types.DataStreamerCommand> ctx, IActorRef<object> conn) =>
        Akkling.ComputationExpressions.actor.Bind(
            ctx.Receive(),
            FuncConvert.FromFunc<Types.DataStreamerCommand, Effect<Types.DataStreamerCommand>>(msg =>
            {
                // A pause (or resume) goes on to the connection monitor and the actor keeps
                // running; Stop ends the actor, and its children with it.
                if (msg is Types.DataStreamerCommand.PauseTimeoutMonitoring pause)
                {
                    // The streaming actor is passed as sender, so any reply from the monitor comes
                    // back here rather than to the original requester.
                    conn.Tell(pause.Item, ctx.Self.Underlying);
                    return processData(ctx, conn);
                }
                return ActorEffect<Types.DataStreamerCommand>.Stop;
            }));

    internal static IActorRef<Types.DataStreamerCommand> start(DaemonTypes.DaemonType daemonType, IActorRefFactory parent, EndPoint endpoint, double dataRate, bool monitorTimeout, IActorRef<ConnectionState.avn> connStateRecv, IActorRef<DataMsg> dataRecv)
    {
        // For example, daemon name X, host h and port 5000 give "daemon-X-h-5000-streaming". Akka
        // rejects duplicate child names under one parent.
        var ctxName = $"daemon-{daemonType.Name}-{endpoint.hostname}-{endpoint.port}-streaming";

        // have to use a ctxName distringuisher that includes the endpoint.

        // Create the Streaming Actor
        var streamer = Akkling.Spawn.spawn(
            parent,
            ctxName,
            Akkling.Props.Props<Types.DataStreamerCommand>.Create<FunActor<Types.DataStreamerCommand>, Actor<Types.DataStreamerCommand>, Types.DataStreamerCommand>(
                FuncConvert.FromFunc<Actor<Types.DataStreamerCommand>, Effect<Types.DataStreamerCommand>>(ctx =>
                {
                    // setup transform of Slice into DataMsg
                    IActorRef<Slices.Slice> dataWrapRecv =
                        Transform.transform(ctx, FSharpOption<string>.Some("data-wrap"), dataRecv, FuncConvert.FromFunc<Slices.Slice, DataMsg>(s => new DataMsg(daemonType, s)));

                    // create the connection monitor under the streaming actor
                    IActorRef<object> conn = ConnectionMonitor.connectionMonitor(ctx, endpoint, dataRate, monitorTimeout, dataWrapRecv, connStateRecv);

                    // The transform is created before the monitor because the monitor is handed
                    // dataWrapRecv as its data target.
                    return processData(ctx, conn);
                })));

        return streamer;
    }
}
