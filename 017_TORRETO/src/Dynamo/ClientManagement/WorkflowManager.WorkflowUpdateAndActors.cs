/*
 * Defines the values the workflow manager passes between actors, plus two small helpers.
 * WorkflowUpdate has two cases: a running update that carries an int, and a done marker. Actors
 * bundles three actor references: one for commands and two that accept subscriptions. Both types
 * implement equality, ordering and hashing by content, so two instances with the same contents
 * compare equal and hash alike. ForwardExperimentId passes a stored experiment's collection id to
 * a client dispatch function, and OpenDatabase opens a LiteDb-backed database at a path.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static WAkka.Simple;
using TORRETO.Dynamo.Management.Storage;
using static TORRETO.FablePoc.WebGateway.Shared;
using TORRETO.TouchPersistence.Persistence.LiteDb;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class WorkflowManager
    {
        internal abstract partial class WorkflowUpdate :
            IEquatable<WorkflowUpdate>,
            IStructuralEquatable,
            IComparable<WorkflowUpdate>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Gives 1 for _WorkflowDone and 0 for any other instance. CompareTo, Equals and the
            /// hash each check this tag before anything else.
            /// </summary>
            internal int Tag => this is _WorkflowDone ? 1 : 0;

            public override string ToString()
            {
                // Uses F# "%+A" structured formatting, so the text shows the case name and, for a
                // running update, its item.
                return ExtraTopLevelOperators
                    .PrintFormatToString<FSharpFunc<WorkflowUpdate, string>>(
                        new PrintfFormat<FSharpFunc<WorkflowUpdate, string>, Unit, string, string, WorkflowUpdate>("%+A"))
                    .Invoke(this);
            }

            public int CompareTo(WorkflowUpdate obj)
            {
                // A null argument sorts below every instance, so x.CompareTo(null) returns 1.
                if (obj == null)
                {
                    return 1;
                }

                int thisTag = Tag;
                int otherTag = obj.Tag;
                if (thisTag != otherTag)
                {
                    // When the cases differ, only the tag matters. For example, Running(9) against
                    // done gives 0 - 1 = -1, so every running update sorts before done whatever
                    // its item is.
                    return thisTag - otherTag;
                }

                if (this is WorkflowRunning running)
                {
                    // The tags are equal and this is running, so obj is running too, and the cast
                    // depends on that. For example, Running(3) against Running(7) yields a
                    // negative int comparison.
                    var other = (WorkflowRunning)obj;
                    return running.item.CompareTo(other.item);
                }

                // Two done values carry no data and compare equal.
                return 0;
            }

            public int CompareTo(object obj)
            {
                // A null object casts to null and returns 1. An object of another type makes the
                // cast throw InvalidCastException.
                return CompareTo((WorkflowUpdate)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // Orders exactly like the typed overload; comp takes no part in the result.
                return CompareTo((WorkflowUpdate)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is WorkflowRunning running)
                {
                    int hash = 0;
                    // hash starts at 0, so the shifted terms add nothing and the result is the
                    // constant plus item. For Running(5) that is -1640531527 + 5 = -1640531522, so
                    // equal items give equal hashes, as Equals requires.
                    hash = -1640531527 + (running.item + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                // Every done value hashes to its tag, 1.
                return Tag;
            }

            public sealed override int GetHashCode()
            {
                // Routes through the comparer overload, so both GetHashCode forms return the same
                // value.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Returns false for null or for an object that is not a WorkflowUpdate, and
                // otherwise defers to the typed Equals.
                return obj is WorkflowUpdate other && Equals(other);
            }

            public bool Equals(WorkflowUpdate obj)
            {
                if (obj == null)
                {
                    return false;
                }

                // A running update never equals done, even when item is 0.
                if (Tag != obj.Tag)
                {
                    return false;
                }

                if (this is WorkflowRunning running)
                {
                    var other = (WorkflowRunning)obj;
                    // Two running updates are equal exactly when their items match.
                    return running.item == other.item;
                }

                return true;
            }

            public sealed override bool Equals(object obj)
            {
                return obj is WorkflowUpdate other && Equals(other);
            }

            [Serializable]
            internal class WorkflowRunning : WorkflowUpdate
            {
                /// <summary>
                /// The integer payload of a running update. It is set once in the constructor and
                /// drives comparison, equality and hashing.
                /// </summary>
                internal readonly int item;

                internal WorkflowRunning(int item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                internal int Item => item;
            }

            [Serializable]
            internal class _WorkflowDone : WorkflowUpdate
            {
                /// <summary>
                /// This case carries no data, so any two instances are equal.
                /// </summary>
                internal _WorkflowDone()
                {
                }
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class Actors :
            IEquatable<Actors>,
            IStructuralEquatable,
            IComparable<Actors>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// All three references are assigned only in the constructor. cmds takes Cmd messages,
            /// updates takes Subscribe requests for WorkflowUpdate, and workflowAlarmsSub takes
            /// Subscribe requests for WorkflowAlarm.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<Cmd> _cmds;
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<WorkflowUpdate>> _updates;
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm>> _workflowAlarmsSub;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal Akkling.ActorRefs.IActorRef<Cmd> cmds => _cmds;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<WorkflowUpdate>> updates => _updates;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm>> workflowAlarmsSub => _workflowAlarmsSub;

            internal Actors(
                Akkling.ActorRefs.IActorRef<Cmd> cmds,
                Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<WorkflowUpdate>> updates,
                Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm>> workflowAlarmsSub)
            {
                _cmds = cmds;
                _updates = updates;
                _workflowAlarmsSub = workflowAlarmsSub;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators
                    .PrintFormatToString<FSharpFunc<Actors, string>>(
                        new PrintfFormat<FSharpFunc<Actors, string>, Unit, string, string, Actors>("%+A"))
                    .Invoke(this);
            }

            public int CompareTo(Actors obj)
            {
                if (obj == null)
                {
                    return 1;
                }

                // Uses the F# generic comparer for the field-by-field comparison.
                return CompareFields(LanguagePrimitives.GenericComparer, obj);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Actors)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // Unlike the typed overload, this one passes the supplied comparer through to each
                // field comparison. A null obj still returns 1.
                var other = (Actors)obj;
                if (other == null)
                {
                    return 1;
                }

                return CompareFields(comp, other);
            }

            private int CompareFields(IComparer comp, Actors other)
            {
                // Fields are compared in the order cmds, updates, workflowAlarmsSub, and the first
                // nonzero result decides. A later field only counts when all earlier ones compare
                // equal.
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _cmds, other._cmds);
                if (result != 0)
                {
                    return result;
                }

                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _updates, other._updates);
                if (result != 0)
                {
                    return result;
                }

                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _workflowAlarmsSub, other._workflowAlarmsSub);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Folds the fields in reverse order. Each step adds the field's hash, the previous
                // hash shifted left 6 and right 2, and the constant, so reordering these lines
                // changes the hash values.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _workflowAlarmsSub) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _updates) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _cmds) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is Actors other))
                {
                    return false;
                }

                // Because && short-circuits, the check stops at the first field that differs, in
                // the same field order the comparison uses.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _cmds, other._cmds)
                       && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _updates, other._updates)
                       && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _workflowAlarmsSub, other._workflowAlarmsSub);
            }

            public bool Equals(Actors obj)
            {
                if (obj == null)
                {
                    return false;
                }

                // Uses F# generic equality directly and ignores any comparer, so it needs all
                // three references to be equal.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_cmds, obj._cmds)
                       && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_updates, obj._updates)
                       && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_workflowAlarmsSub, obj._workflowAlarmsSub);
            }

            public override bool Equals(object obj)
            {
                return obj is Actors other && Equals(other);
            }
        }

        // Forwards the collection id of a stored experiment to the client
        internal static WAkka.Common.CommonActions.ActionBase<Unit, SimpleExtra> ForwardExperimentId(
            FSharpFunc<ClientMsg, Unit> dispatch,
            ExperimentStorageActor.ExperimentIdMsg msg)
        {
            // The message's Item is the collection id.
            int collectionId = msg.Item;
            // Sends the id to the client as a ResultStoreResponse.CollectionId through dispatch,
            // before the action is returned.
            dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewCollectionId(collectionId)));
            // Returns an action that completes at once with no result, so the calling actor
            // workflow just carries on.
            return WAkka.Simple.actor.Return<Unit, SimpleExtra>(null);
        }

        internal static TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase OpenDatabase(string path)
        {
            // Every call builds a new Config and a new Database for path, so repeated calls give
            // separate instances.
            var config = new LiteDbDynamoDatabase.Config(path, false);
            return new LiteDbDynamoDatabase.Database(config);
        }
    }
}
