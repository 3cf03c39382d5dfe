// Stand-in for WAkka (the product maker's own library, not served by the registry), written from
// the project's call sites: module WAkka.EventSourced, the actions of event-sourced actors. An
// event-sourced action runs simple actions through persist/persistSimple: the result of each is
// written to the actor's Akka.Persistence journal; when the actor starts again the action runs
// from its start (or from its snapshot) and each persist step takes its result from the
// journal instead of running its simple action again.
using System;
using System.Collections.Generic;
using Akka.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using WAkka.Runtime;
using static WAkka.Common.CommonActions;
using SimpleExtra = WAkka.Simple.SimpleExtra;

namespace WAkka
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class EventSourced
    {
        /// <summary>Marks an event-sourced actor that takes no snapshots.</summary>
        [Serializable]
        public sealed class NoSnapshotExtra
        {
            private NoSnapshotExtra()
            {
            }
        }

        /// <summary>Marks an event-sourced actor whose snapshots are of type TSnapshot.</summary>
        [Serializable]
        public sealed class SnapshotExtra<TSnapshot>
        {
            private SnapshotExtra()
            {
            }
        }

        /// <summary>
        /// What an event-sourced action waits for: a persist step (its simple action run and its
        /// result written to the journal), a snapshot save or a snapshot result handler.
        /// </summary>
        [Serializable]
        public abstract class EventSourcedExtra<TSnapshot>
        {
            internal EventSourcedExtra()
            {
            }
        }

        internal sealed class PersistStep<TSnapshot> : EventSourcedExtra<TSnapshot>
        {
            internal PersistStep(ActionBase<object, SimpleExtra> action, bool isSimple, Func<object, object> onResult, Func<object, Exception, object> onRejected, object recoveryDone)
            {
                Action = action;
                IsSimple = isSimple;
                OnResult = onResult;
                OnRejected = onRejected;
                RecoveryDone = recoveryDone;
            }

            internal ActionBase<object, SimpleExtra> Action { get; }

            /// <summary>persistSimple (true) or persist (false).</summary>
            internal bool IsSimple { get; }

            /// <summary>What the continuation gets for a written (or replayed) result.</summary>
            internal Func<object, object> OnResult { get; }

            internal Func<object, Exception, object> OnRejected { get; }

            internal object RecoveryDone { get; }
        }

        internal sealed class SaveSnapshotStep<TSnapshot> : EventSourcedExtra<TSnapshot>
        {
            internal SaveSnapshotStep(object state)
            {
                State = state;
            }

            internal object State { get; }
        }

        internal sealed class AddSnapshotHandlerStep<TSnapshot> : EventSourcedExtra<TSnapshot>
        {
            internal AddSnapshotHandlerStep(FSharpFunc<Tuple<ISnapshotControl, SnapshotResult>, bool> handler)
            {
                Handler = handler;
            }

            internal FSharpFunc<Tuple<ISnapshotControl, SnapshotResult>, bool> Handler { get; }
        }

        /// <summary>The journal and snapshot store of the actor, for snapshot result handlers.</summary>
        public interface ISnapshotControl
        {
            void DeleteMessages(long toSequenceNr);

            void DeleteSnapshots(SnapshotSelectionCriteria criteria);
        }

        /// <summary>The outcome of a snapshot save, a snapshot delete or a journal delete.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class SnapshotResult
        {
            public static class Tags
            {
                public const int SaveSucceeded = 0;
                public const int SaveFailed = 1;
                public const int DeleteSucceeded = 2;
                public const int DeleteFailed = 3;
                public const int DeleteMessagesSucceeded = 4;
                public const int DeleteMessagesFailed = 5;
            }

            internal SnapshotResult()
            {
            }

            public abstract int Tag { get; }

            public bool IsSaveSucceeded => Tag == Tags.SaveSucceeded;

            public bool IsSaveFailed => Tag == Tags.SaveFailed;

            public bool IsDeleteSucceeded => Tag == Tags.DeleteSucceeded;

            public bool IsDeleteFailed => Tag == Tags.DeleteFailed;

            public bool IsDeleteMessagesSucceeded => Tag == Tags.DeleteMessagesSucceeded;

            public bool IsDeleteMessagesFailed => Tag == Tags.DeleteMessagesFailed;

            public static SnapshotResult NewSaveSucceeded(SnapshotMetadata item) => new SaveSucceeded(item);

            public static SnapshotResult NewSaveFailed(SnapshotMetadata item1, Exception item2) => new SaveFailed(item1, item2);

            public static SnapshotResult NewDeleteSucceeded(SnapshotSelectionCriteria item) => new DeleteSucceeded(item);

            public static SnapshotResult NewDeleteFailed(SnapshotSelectionCriteria item1, Exception item2) => new DeleteFailed(item1, item2);

            public static SnapshotResult NewDeleteMessagesSucceeded(long item) => new DeleteMessagesSucceeded(item);

            public static SnapshotResult NewDeleteMessagesFailed(long item1, Exception item2) => new DeleteMessagesFailed(item1, item2);

            public sealed class SaveSucceeded : SnapshotResult
            {
                internal SaveSucceeded(SnapshotMetadata item) { Item = item; }

                public SnapshotMetadata Item { get; }

                public override int Tag => Tags.SaveSucceeded;
            }

            public sealed class SaveFailed : SnapshotResult
            {
                internal SaveFailed(SnapshotMetadata item1, Exception item2) { Item1 = item1; Item2 = item2; }

                public SnapshotMetadata Item1 { get; }

                public Exception Item2 { get; }

                public override int Tag => Tags.SaveFailed;
            }

            public sealed class DeleteSucceeded : SnapshotResult
            {
                internal DeleteSucceeded(SnapshotSelectionCriteria item) { Item = item; }

                public SnapshotSelectionCriteria Item { get; }

                public override int Tag => Tags.DeleteSucceeded;
            }

            public sealed class DeleteFailed : SnapshotResult
            {
                internal DeleteFailed(SnapshotSelectionCriteria item1, Exception item2) { Item1 = item1; Item2 = item2; }

                public SnapshotSelectionCriteria Item1 { get; }

                public Exception Item2 { get; }

                public override int Tag => Tags.DeleteFailed;
            }

            public sealed class DeleteMessagesSucceeded : SnapshotResult
            {
                internal DeleteMessagesSucceeded(long item) { Item = item; }

                public long Item { get; }

                public override int Tag => Tags.DeleteMessagesSucceeded;
            }

            public sealed class DeleteMessagesFailed : SnapshotResult
            {
                internal DeleteMessagesFailed(long item1, Exception item2) { Item1 = item1; Item2 = item2; }

                public long Item1 { get; }

                public Exception Item2 { get; }

                public override int Tag => Tags.DeleteMessagesFailed;
            }

            /// <summary>The result an Akka.Persistence reply stands for, or null for other messages.</summary>
            internal static SnapshotResult FromAkka(object msg)
            {
                switch (msg)
                {
                    case SaveSnapshotSuccess s: return NewSaveSucceeded(s.Metadata);
                    case SaveSnapshotFailure f: return NewSaveFailed(f.Metadata, f.Cause);
                    case DeleteSnapshotSuccess s: return NewDeleteSucceeded(new SnapshotSelectionCriteria(s.Metadata.SequenceNr, s.Metadata.Timestamp, s.Metadata.SequenceNr, s.Metadata.Timestamp));
                    case DeleteSnapshotFailure f: return NewDeleteFailed(new SnapshotSelectionCriteria(f.Metadata.SequenceNr, f.Metadata.Timestamp, f.Metadata.SequenceNr, f.Metadata.Timestamp), f.Cause);
                    case DeleteSnapshotsSuccess s: return NewDeleteSucceeded(s.Criteria);
                    case DeleteSnapshotsFailure f: return NewDeleteFailed(f.Criteria, f.Cause);
                    case DeleteMessagesSuccess s: return NewDeleteMessagesSucceeded(s.ToSequenceNr);
                    case DeleteMessagesFailure f: return NewDeleteMessagesFailed(f.ToSequenceNr, f.Cause);
                    default: return null;
                }
            }
        }

        /// <summary>How an event-sourced actor is made: its persistence id (None: its path) and props.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class EventSourcedProps
        {
            public EventSourcedProps(FSharpOption<string> persistenceId, Props common)
            {
                this.persistenceId = persistenceId;
                this.common = common;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpOption<string> persistenceId { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Props common { get; }
        }

        /// <summary>The computation builder of event-sourced actions (value <c>actor</c>).</summary>
        public sealed class ActorBuilder
        {
            internal ActorBuilder()
            {
            }

            public ActionBase<T, TExtra> Return<T, TExtra>(T value) => ActionBase<T, TExtra>.NewDone(value);

            public ActionBase<Unit, TExtra> Zero<TExtra>() => ActionBase<Unit, TExtra>.NewDone(null);

            public ActionBase<TNext, TExtra> Bind<T, TNext, TExtra>(ActionBase<T, TExtra> action, FSharpFunc<T, ActionBase<TNext, TExtra>> f) =>
                bindBase(f, action);

            /// <summary>Runs body for each item, one after the other.</summary>
            public ActionBase<Unit, TExtra> For<T, TExtra>(IEnumerable<T> items, FSharpFunc<T, ActionBase<Unit, TExtra>> body) =>
                Loops.forEach(items, body);
        }

        public static ActorBuilder actor { get; } = new ActorBuilder();

        /// <summary>Runs f on each item, one after the other, and gives the results in order.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static ActionBase<FSharpList<TResult>, EventSourcedExtra<TSnapshot>> mapList<T, TResult, TSnapshot>(FSharpFunc<T, ActionBase<TResult, EventSourcedExtra<TSnapshot>>> f, FSharpList<T> items) =>
            Loops.mapList(f, items);

        [CompilationMapping(SourceConstructFlags.Module)]
        public static class Actions
        {
            /// <summary>What a persist step gives.</summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.SumType)]
            public abstract class PersistResult<TResult>
            {
                public static class Tags
                {
                    public const int ActionResult = 0;
                    public const int ActionResultRejected = 1;
                    public const int RecoveryDone = 2;
                }

                internal PersistResult()
                {
                }

                public abstract int Tag { get; }

                /// <summary>The action's result, written to (or replayed from) the journal.</summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                public static PersistResult<TResult> NewActionResult(TResult item) => new ActionResult(item);

                /// <summary>The journal rejected the result.</summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                public static PersistResult<TResult> NewActionResultRejected(TResult result, Exception reason) => new ActionResultRejected(result, reason);

                /// <summary>The journal's events ran out at this step: the action was not run.</summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                public static PersistResult<TResult> RecoveryDone { get; } = new _RecoveryDone();

                public bool IsActionResult => Tag == Tags.ActionResult;

                public bool IsActionResultRejected => Tag == Tags.ActionResultRejected;

                public bool IsRecoveryDone => Tag == Tags.RecoveryDone;

                [Serializable]
                public sealed class ActionResult : PersistResult<TResult>
                {
                    internal ActionResult(TResult item)
                    {
                        Item = item;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    public TResult Item { get; }

                    public override int Tag => Tags.ActionResult;
                }

                [Serializable]
                public sealed class ActionResultRejected : PersistResult<TResult>
                {
                    internal ActionResultRejected(TResult result, Exception reason)
                    {
                        this.result = result;
                        this.reason = reason;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    public TResult result { get; }

                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    public Exception reason { get; }

                    public override int Tag => Tags.ActionResultRejected;
                }

                [Serializable]
                internal sealed class _RecoveryDone : PersistResult<TResult>
                {
                    public override int Tag => Tags.RecoveryDone;
                }
            }

            private static ActionBase<object, SimpleExtra> boxed<T>(ActionBase<T, SimpleExtra> action) =>
                mapResult(FSharpFunc<T, object>.FromConverter(r => r), action);

            /// <summary>
            /// Runs action and writes its result to the journal, then gives it; when replaying,
            /// gives the journal's result without running action.
            /// </summary>
            public static ActionBase<TResult, EventSourcedExtra<TSnapshot>> persistSimple<TResult, TSnapshot>(ActionBase<TResult, SimpleExtra> action) =>
                ActionBase<TResult, EventSourcedExtra<TSnapshot>>.NewExtra(
                    new PersistStep<TSnapshot>(boxed(action), true, v => v, null, null),
                    FSharpFunc<object, ActionBase<TResult, EventSourcedExtra<TSnapshot>>>.FromConverter(v =>
                        ActionBase<TResult, EventSourcedExtra<TSnapshot>>.NewDone(Loops.coerce<TResult>(v))));

            /// <summary>
            /// As persistSimple, but says how it went: the result, its rejection by the journal, or
            /// RecoveryDone when the replayed events end at this step (the action was not run).
            /// </summary>
            public static ActionBase<PersistResult<TResult>, EventSourcedExtra<TSnapshot>> persist<TResult, TSnapshot>(ActionBase<TResult, SimpleExtra> action) =>
                ActionBase<PersistResult<TResult>, EventSourcedExtra<TSnapshot>>.NewExtra(
                    new PersistStep<TSnapshot>(
                        boxed(action),
                        false,
                        v => PersistResult<TResult>.NewActionResult(Loops.coerce<TResult>(v)),
                        (v, err) => PersistResult<TResult>.NewActionResultRejected(Loops.coerce<TResult>(v), err),
                        PersistResult<TResult>.RecoveryDone),
                    FSharpFunc<object, ActionBase<PersistResult<TResult>, EventSourcedExtra<TSnapshot>>>.FromConverter(r =>
                        ActionBase<PersistResult<TResult>, EventSourcedExtra<TSnapshot>>.NewDone((PersistResult<TResult>)r)));

            /// <summary>Saves state as the actor's snapshot (not while replaying older events).</summary>
            public static ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>> saveSnapshot<TSnapshot>(TSnapshot state) =>
                ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>>.NewExtra(
                    new SaveSnapshotStep<SnapshotExtra<TSnapshot>>(state),
                    FSharpFunc<object, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>>>.FromConverter(_ =>
                        ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>>.NewDone(null)));

            /// <summary>
            /// Adds handler for the snapshot and journal delete results; it says whether it handled
            /// the result (later handlers are then not asked).
            /// </summary>
            public static ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>> addSnapshotResultHandler<TSnapshot>(FSharpFunc<Tuple<ISnapshotControl, SnapshotResult>, bool> handler) =>
                ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>>.NewExtra(
                    new AddSnapshotHandlerStep<SnapshotExtra<TSnapshot>>(handler),
                    FSharpFunc<object, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>>>.FromConverter(_ =>
                        ActionBase<Unit, EventSourcedExtra<SnapshotExtra<TSnapshot>>>.NewDone(null)));

            /// <summary>
            /// A snapshot result handler: after a saved snapshot it deletes the journal's events up
            /// to it (deleteMessages) and the older snapshots (deleteSnapshots); failures are
            /// logged to log when given.
            /// </summary>
            public sealed class SnapshotResultHandler
            {
                private readonly bool deleteMessages;
                private readonly bool deleteSnapshots;
                private readonly FSharpOption<Logger> log;

                public SnapshotResultHandler(bool deleteMessages, bool deleteSnapshots, FSharpOption<Logger> log)
                {
                    this.deleteMessages = deleteMessages;
                    this.deleteSnapshots = deleteSnapshots;
                    this.log = log;
                }

                public bool Handle(ISnapshotControl ctrl, SnapshotResult result)
                {
                    switch (result)
                    {
                        case SnapshotResult.SaveSucceeded saved:
                            if (deleteMessages)
                                ctrl.DeleteMessages(saved.Item.SequenceNr);
                            if (deleteSnapshots && saved.Item.SequenceNr > 1)
                                ctrl.DeleteSnapshots(new SnapshotSelectionCriteria(saved.Item.SequenceNr - 1));
                            return true;
                        case SnapshotResult.SaveFailed failed:
                            if (log != null) log.Value.Error(failed.Item2, $"Saving snapshot {failed.Item1} failed");
                            return true;
                        case SnapshotResult.DeleteFailed failed:
                            if (log != null) log.Value.Error(failed.Item2, $"Deleting snapshots {failed.Item1} failed");
                            return true;
                        case SnapshotResult.DeleteMessagesFailed failed:
                            if (log != null) log.Value.Error(failed.Item2, $"Deleting events up to {failed.Item1} failed");
                            return true;
                        default:
                            return true;
                    }
                }
            }
        }
    }
}
