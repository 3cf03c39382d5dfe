// ItemStorageActor, which no file of the repo holds, written from its callers (see README): the
// serializers of the cuvette, solvent, preset, leak check and colour store storage actors, and
// the DatabaseActors / Msg types that parts 007 and 017 hold. The items are kept as serialized
// bytes under an int id in a LiteDB file; subscribers get the whole list after every change.
using System;
using System.Collections.Generic;
using System.Linq;
using Akka.Actor;
using Akkling;
using LiteDB;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using static TORRETO.AkkaUtilities.PubSub;

namespace TORRETO.Dynamo.Management.Database
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ItemStorageActor
    {
        /// <summary>
        /// Turns an item into bytes and back; Deserialize gives the item the id it is stored
        /// under.
        /// </summary>
        public interface ISerializer<T>
        {
            byte[] Serialize(T item);

            FSharpResult<T, string> Deserialize(int id, byte[] bytes);
        }

        /// <summary>
        /// Initialize seeds an empty store with items, Add stores one under the next free id,
        /// Remove drops the item of an id, Update replaces it.
        /// </summary>
        [Serializable]
        public abstract class Msg<T>
        {
            internal Msg() { }

            public static Msg<T> NewInitialize(FSharpList<T> documents) => new Initialize(documents);

            public static Msg<T> NewAdd(T document) => new Add(document);

            public static Msg<T> NewRemove(int id) => new Remove(id);

            public static Msg<T> NewUpdate(int id, T document) => new Update(id, document);

            public sealed class Initialize : Msg<T>
            {
                internal Initialize(FSharpList<T> documents) { this.documents = documents; }
                public FSharpList<T> documents { get; }
            }

            public sealed class Add : Msg<T>
            {
                internal Add(T document) { this.document = document; }
                public T document { get; }
            }

            public sealed class Remove : Msg<T>
            {
                internal Remove(int id) { this.id = id; }
                public int id { get; }
            }

            public sealed class Update : Msg<T>
            {
                internal Update(int id, T document) { this.id = id; this.document = document; }
                public int id { get; }
                public T document { get; }
            }
        }

        /// <summary>
        /// References to the storage actor and to the manager of its subscriptions.
        /// </summary>
        [Serializable]
        public sealed class DatabaseActors<T>
        {
            public DatabaseActors(IActorRef<Msg<T>> actor, IActorRef<Subscribe<FSharpList<T>>> subscriptionManager)
            {
                this.actor = actor;
                this.subscriptionManager = subscriptionManager;
            }

            public IActorRef<Msg<T>> actor { get; }

            public IActorRef<Subscribe<FSharpList<T>>> subscriptionManager { get; }
        }

        /// <summary>
        /// One stored row: the id and the item's bytes.
        /// </summary>
        public sealed class Item
        {
            public int Id { get; set; }

            public byte[] Data { get; set; }
        }

        /// <summary>
        /// Starts the storage actor of name over the LiteDB file dbPath. Items that cannot be read
        /// back are logged and left out of the list, which lists the oldest first, or the latest
        /// first when latestFirst (the leak checks, whose dispatcher sends the head).
        /// </summary>
        public static DatabaseActors<T> start<T>(IActorRefFactory parent, string name, string dbPath, ISerializer<T> serializer, bool latestFirst = false)
        {
            NLog.Logger logger = NLog.LogManager.GetLogger("TORRETO.Dynamo.Management.Database.ItemStorageActor");
            LiteDatabase db = new LiteDatabase($"Filename={dbPath};Connection=shared");
            ILiteCollection<Item> table = db.GetCollection<Item>(name);
            FSharpList<T> readAll()
            {
                List<T> items = new List<T>();
                foreach (Item row in latestFirst ? table.FindAll().OrderByDescending(r => r.Id) : table.FindAll().OrderBy(r => r.Id))
                {
                    FSharpResult<T, string> item = serializer.Deserialize(row.Id, row.Data);
                    if (item.IsOk)
                    {
                        items.Add(item.ResultValue);
                    }
                    else
                    {
                        logger.Error($"Cannot read item {row.Id} of {name}: {item.ErrorValue}");
                    }
                }
                return ListModule.OfSeq(items);
            }
            void add(T document)
            {
                int id = table.Count() == 0 ? 1 : table.Max(r => r.Id) + 1;
                table.Insert(new Item { Id = id, Data = serializer.Serialize(document) });
            }
            PubSubSystem<FSharpList<T>> pubSub = startPubSubSystemAlwaysUpdateInitial<string, FSharpList<T>>(parent, FSharpOption<string>.Some(name), FSharpOption<FSharpList<T>>.Some(readAll()));
            IActorRef<Msg<T>> actor = Spawn.spawn(parent, name + "-storage-actor",
                Akkling.Props.Props<Msg<T>>.Create<FunActor<Msg<T>>, Actor<Msg<T>>, Msg<T>>(FSharpFunc<Actor<Msg<T>>, Effect<Msg<T>>>.FromConverter(ctx =>
                {
                    Effect<Msg<T>> loop() => ComputationExpressions.actor.Bind(ctx.Receive(), FSharpFunc<Msg<T>, Effect<Msg<T>>>.FromConverter(msg =>
                    {
                        try
                        {
                            switch (msg)
                            {
                                case Msg<T>.Initialize initialize when table.Count() == 0:
                                    foreach (T document in initialize.documents)
                                    {
                                        add(document);
                                    }
                                    break;
                                case Msg<T>.Add addMsg:
                                    add(addMsg.document);
                                    break;
                                case Msg<T>.Remove remove:
                                    table.Delete(new BsonValue(remove.id));
                                    break;
                                case Msg<T>.Update update:
                                    table.Update(new Item { Id = update.id, Data = serializer.Serialize(update.document) });
                                    break;
                            }
                            pubSub.pub.Tell(readAll(), Akka.Actor.ActorRefs.NoSender);
                        }
                        catch (Exception e)
                        {
                            logger.Error($"Storage of {name} failed on {msg}: {e}");
                        }
                        return loop();
                    }));
                    return loop();
                })));
            return new DatabaseActors<T>(actor, pubSub.sub);
        }
    }
}
