/*
 * Stores page clicks and page-to-page navigation in a LiteDB file and answers queries about them
 * through one actor. start opens analytics.db in the given directory (moving an unreadable
 * existing file aside first), gets the Heatmap and UserFlow collections, then spawns an actor
 * whose handler closes over the database and both collections. Because only that actor touches
 * them, all reads and writes run one message at a time. Record messages get no reply, while Get
 * messages reply by telling the IActorRef they carry, and the database is disposed when the actor
 * stops.
 */
using LiteDB;
using System;
using System.IO;
using System.Linq;
using Akka.Actor;
using static TORRETO.Dynamo.Management.LiteDbWrapper;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using static Akkling.ComputationExpressions;
using Akkling.Props;
using static Akkling.Spawn;

namespace TORRETO.Dynamo.Management.Storage;

public static partial class AnalyticsStorageActor
{
    /// <summary>
    /// Replies sent back to the recv ref of a GetHeatmap or GetUserFlow request.
    /// </summary>
    public abstract record AnalyticsMsg
    {
        public record Heatmap(FSharpList<HeatmapCoordinate> Item) : AnalyticsMsg;
        public record UserFlow(SankeyBranch[] Item) : AnalyticsMsg;
    }
    public abstract record AnalyticsActorMsg
    {
        public record RecordClick(string page, HeatmapCoordinate heatmapCoordinate, bool mobile) : AnalyticsActorMsg;
        public record RecordPageChange(string fromPage, string toPage, bool mobile) : AnalyticsActorMsg;
        public record GetHeatmap(string page, bool mobile, IActorRef<AnalyticsMsg> recv) : AnalyticsActorMsg;
        public record GetUserFlow(bool mobile, IActorRef<AnalyticsMsg> recv) : AnalyticsActorMsg;
    }
    public sealed record HeatmapCoordinate(double normalizedX, double normalizedY);
    public sealed record HeatmapEntry(int Id, string page, HeatmapCoordinate heatmapCoordinate, long date, bool mobile);
    public sealed record UserFlowEntry(int Id, string fromPage, string toPage, long date, bool mobile);
    /// <summary>
    /// One aggregated transition: weight is the number of stored UserFlow entries with this
    /// from/ahr pair.
    /// </summary>
    public sealed record SankeyBranch(string from, string ahr, int weight);

    internal static IActorRef<AnalyticsActorMsg> start(IActorRefFactory parent, string dir)
    {
        var dbFilename = Path.Combine(dir, "analytics.db");
        var mapper = new FSharpBsonMapper();
        var connectionString =
            $"Filename={dbFilename};Upgrade=true";
        LiteDatabase db;
        // Upgrade=true lets LiteDB try to convert an older file format on open.
        try { db = new LiteDatabase(connectionString, mapper); }
        catch (Exception e)
        {
            // A missing file means the failure is not about old data, so the original exception is
            // rethrown; only an existing file is moved aside and replaced.
            if (File.Exists(dbFilename))
            {
                // hit a backward-comp issue
                // (i.e., I changed the table's schema and it barfs trying to load the old file)
                // this presents the catastrophe that analytics db just deleted itself
                // we will just move the db away so new can be created and continue
                var datestamp = DateTime.Now.ToString("'corrupt-'yyyyMMddHHmmss");
                // Yields a name such as analytics-corrupt- followed by 14 digits of local time, so
                // repeated failures at different seconds never overwrite an earlier backup.
                var analyticsDbFilename = $"analytics-{datestamp}.db";
                var dbCorruptFilename = Path.Combine(dir, analyticsDbFilename);
                File.Move(dbFilename, dbCorruptFilename);
                var logger = LogManager.GetCurrentClassLogger();
                logger.Warn($"LiteDb failed to upgrade {dbFilename}. It is backed up and new analytics.db will be created: {e.ToString()}");
                // The move freed the original name, so this opens a fresh empty file; if this open
                // also fails, the exception leaves start.
                db = new LiteDatabase(connectionString, mapper);
            }
            else
                throw;
        }

        var heatmapTable = db.GetCollection<HeatmapEntry>("Heatmap", BsonAutoId.ObjectId);
        var userFlowTable = db.GetCollection<UserFlowEntry>("UserFlow", BsonAutoId.ObjectId);

        Effect<object> handle(object message)
        {
            switch (message)
            {
                case AnalyticsActorMsg msg:
                    switch (msg)
                    {
                        case AnalyticsActorMsg.RecordClick click:
                            try
                            {
                                // ToBinary keeps the DateTime kind with the ticks, so
                                // DateTime.FromBinary can restore it. If the insert throws, the
                                // click is dropped without logging.
                                heatmapTable.Insert(new HeatmapEntry(nextId(heatmapTable), click.page, click.heatmapCoordinate, DateTime.Now.ToBinary(), click.mobile));
                            }
                            catch (Exception) { }
                            break;
                        case AnalyticsActorMsg.RecordPageChange pageChange:
                            try
                            {
                                userFlowTable.Insert(new UserFlowEntry(nextId(userFlowTable), pageChange.fromPage, pageChange.toPage, DateTime.Now.ToBinary(), pageChange.mobile));
                            }
                            catch (Exception) { }
                            break;
                        case AnalyticsActorMsg.GetHeatmap heatmapRequest:
                            try
                            {
                                var page = heatmapRequest.page;
                                var mobile = heatmapRequest.mobile;
                                // Filters on both page and mobile; the coordinates are turned into
                                // an F# list for the Heatmap reply.
                                var heatmaps =
                                    heatmapTable
                                        .Query()
                                        .Where(heatmap => heatmap.page == page && heatmap.mobile == mobile)
                                        .Select(heatmap => heatmap.heatmapCoordinate)
                                        .ToEnumerable();
                                heatmapRequest.recv.Tell(new AnalyticsMsg.Heatmap(ListModule.OfSeq(heatmaps)), ActorCell.GetCurrentSelfOrNoSender());
                            }
                            catch (Exception) { }
                            break;
                        case AnalyticsActorMsg.GetUserFlow userFlowRequest:
                            try
                            {
                                var mobile = userFlowRequest.mobile;
                                // Rows are pulled with ToEnumerable, then grouped in memory by
                                // (fromPage, toPage). For example, home→shop, home→shop, shop→cart
                                // gives branches (home, shop, 2) and (shop, cart, 1).
                                var userFlows =
                                    userFlowTable
                                        .Query()
                                        .Where(userFlow => userFlow.mobile == mobile)
                                        .ToEnumerable()
                                        .GroupBy(entry => (entry.fromPage, entry.toPage))
                                        .Select(entries => new SankeyBranch(entries.Key.fromPage, entries.Key.toPage, entries.Count()))
                                        .ToArray();
                                // If the query throws, nothing is sent, so the requester gets no
                                // reply.
                                userFlowRequest.recv.Tell(new AnalyticsMsg.UserFlow(userFlows), ActorCell.GetCurrentSelfOrNoSender());
                            }
                            catch (Exception) { }
                            break;
                    }
                    // Every AnalyticsActorMsg leaves the actor running.
                    return ActorEffect<object>.Ignore;
                // Only the PostStop lifecycle event closes the database; other messages fall to
                // the default case.
                case LifecycleEvent evt when evt.Equals(LifecycleEvent.PostStop):
                    db.Dispose();
                    return ActorEffect<object>.Stop;
                default:
                    return ActorEffect<object>.Ignore;
            }
        }

        // Waits for the next message and passes it to handle; handle's returned effect decides
        // whether the actor keeps running.
        Effect<object> loop(Actor<object> ctx) =>
            actor.Bind(ctx.Receive(), FSharpFunc<object, Effect<object>>.FromConverter(handle));

        var receive = FSharpFunc<Actor<object>, Effect<object>>.FromConverter(loop);
        // The actor is typed as object so lifecycle events reach handle; Retype hands callers a
        // ref that accepts only AnalyticsActorMsg. The fixed name must be unique among the
        // parent's children.
        return spawn<object>(parent, "analytics-actor", Props<object>.Create<FunActor<object>, Actor<object>, object>(receive)).Retype<AnalyticsActorMsg>();
    }
}
