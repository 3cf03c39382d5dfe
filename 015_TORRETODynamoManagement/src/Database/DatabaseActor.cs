/*
 * Runs a generic actor that keeps documents of type T in a LiteDB collection and acts on four
 * kinds of management message: seed with defaults, add, remove by id, and update by id.
 * handleMessages waits for one message, switches on its case tag and runs the matching step inside
 * actor.TryWith. Each step's continuation object carries the actor context, publisher, table, id
 * selector and document list, so the next call to handleMessages resumes the receive loop with
 * that state. On any exception the loop resumes with the list it had before the message. The
 * message union and the DatabaseActors record implement structural equality, ordering and hashing
 * through FSharp.Core helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Akkling;
using LiteDB;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using static Akkling.ComputationExpressions;

namespace TORRETO.Dynamo.Management.Database
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class DatabaseActor
    {
        /// <summary>
        /// A closed union of four messages: Initialize (tag 0), Add (1), Remove (2) and Update (3).
        /// Instances come only from the New* factory methods, because the nested case constructors
        /// are internal. Equality, ordering and hashing check the tag first and then compare the
        /// payload fields of that case.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ManagementMsg<T> : IEquatable<ManagementMsg<T>>, IStructuralEquatable, IComparable<ManagementMsg<T>>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Used only by the four nested case classes, which pass their own tag number here.
            /// </summary>
            [DebuggerNonUserCode]
            internal ManagementMsg(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Builds the message that seeds the table with a list of default documents. The list
            /// may be empty, and then the actor makes no inserts.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ManagementMsg<T> NewInitialize(FSharpList<T> _documents)
            {
                return new Initialize(_documents);
            }
            /// <summary>
            /// Each Is* property is just a tag test. For example, IsInitialize is true only when
            /// the tag is 0, so for any message exactly one Is* property is true.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInitialize
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag == 0;
                }
            }

            /// <summary>
            /// Builds the message that asks the actor to store one new document.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static ManagementMsg<T> NewAdd(T _document)
            {
                return new Add(_document);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAdd
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag == 1;
                }
            }

            /// <summary>
            /// Builds the message that asks the actor to drop the document with this integer id.
            /// The id is compared with the value returned by the actor's getId function.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static ManagementMsg<T> NewRemove(int _id)
            {
                return new Remove(_id);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRemove
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag == 2;
                }
            }

            /// <summary>
            /// Builds the message that asks the actor to replace the document with this id by the
            /// given document. The id comes first, and it is also compared first when two Update
            /// messages are ordered.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static ManagementMsg<T> NewUpdate(int _id, T _document)
            {
                return new Update(_id, _document);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUpdate
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag == 3;
                }
            }
            /// <summary>
            /// Public view of the case number. handleMessages, compareCases and equalsCases all
            /// switch on it.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag;
                }
            }
            /// <summary>
            /// Debugger text that formats the message with the F# "%+0.8A" structured printf
            /// format. This shows the case name and its fields.
            /// </summary>
            [DebuggerNonUserCode]
            internal string __DebugDisplay()
            {
                FSharpFunc<ManagementMsg<T>, string> format = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ManagementMsg<T>, string>>(new PrintfFormat<FSharpFunc<ManagementMsg<T>, string>, Unit, string, string, string>("%+0.8A"));
                return format.Invoke(this);
            }

            /// <summary>
            /// Formats the whole message with F# "%+A", for example as the case name followed by
            /// its payload. The result is the same kind of text that F# printing gives for the
            /// union.
            /// </summary>
            public override string ToString()
            {
                FSharpFunc<ManagementMsg<T>, string> format = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ManagementMsg<T>, string>>(new PrintfFormat<FSharpFunc<ManagementMsg<T>, string>, Unit, string, string, ManagementMsg<T>>("%+A"));
                return format.Invoke(this);
            }

            /// <summary>
            /// Orders messages first by case tag and then by payload, using the generic comparer. A
            /// null argument sorts before any instance.
            /// </summary>
            public int CompareTo(ManagementMsg<T> obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = _tag;
                        int otherTag = obj._tag;
                        // Same tag: compareCases casts both sides to that case and compares their
                        // fields. Different tags: the difference of the two tags is the result, so
                        // Add (1) against Update (3) gives -2. Tags only run from 0 to 3, so the
                        // subtraction cannot overflow.
                        if (tag == otherTag)
                        {
                            return DatabaseActor.compareCases<T>(this, obj, null);
                        }
                        return tag - otherTag;
                    }
                    // A real instance compared with null returns 1, so null sorts first.
                    return 1;
                }
                // Reached only when this reference is null. Two nulls compare equal, and null
                // against an instance gives -1.
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Non-generic form. The cast throws InvalidCastException when obj is neither null nor
            /// a ManagementMsg&lt;T&gt;.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ManagementMsg<T>)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(ManagementMsg&lt;T&gt;), except that payloads are
            /// compared with the supplied comparer through compareCasesWith. This lets structural
            /// comparison of containers apply its own rules to the document values.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ManagementMsg<T> other = (ManagementMsg<T>)obj;
                if (this != null)
                {
                    if ((ManagementMsg<T>)obj != null)
                    {
                        int tag = _tag;
                        int otherTag = other._tag;
                        int result;
                        if (tag == otherTag)
                        {
                            result = DatabaseActor.compareCasesWith<T>(comp, this, other, null);
                        }
                        else
                        {
                            result = tag - otherTag;
                        }
                        return result;
                    }
                    return 1;
                }
                if ((ManagementMsg<T>)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Mixes the case tag with each payload field, starting from hash = tag. Each step
            /// computes -1640531527 + (field hash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). Equal
            /// messages therefore hash alike, and cases with equal payloads still differ by their
            /// tag seed.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    switch (Tag)
                    {
                        // Tag 0 and any unexpected tag are hashed as Initialize. The hash of the
                        // document list comes from its structural hash under comp.
                        case 0:
                        default:
                            {
                                Initialize initialize = (Initialize)this;
                                hash = 0;
                                hash = -1640531527 + (initialize._documents.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 1:
                            {
                                Add add = (Add)this;
                                hash = 1;
                                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, add._document) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 2:
                            {
                                Remove remove = (Remove)this;
                                hash = 2;
                                // Worked example for Remove with id 5: hash starts at 2, (2 << 6)
                                // is 128 and (2 >> 2) is 0, so the result is -1640531527 + 133 =
                                // -1640531394.
                                hash = -1640531527 + (remove._id + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 3:
                            {
                                Update update = (Update)this;
                                hash = 3;
                                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, update._document) + ((hash << 6) + (hash >> 2)));
                                // Update mixes in the document first and then the id. This second
                                // step uses the intermediate hash as its seed, so the same id with
                                // different documents usually gives different results.
                                hash = -1640531527 + (update._id + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                    }
                }
                // Reached only when the instance itself is null, which gives the conventional hash
                // of zero.
                return 0;
            }

            /// <summary>
            /// Hashes with the F# generic equality comparer, which keeps the result consistent with
            /// Equals(ManagementMsg&lt;T&gt;).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality through a supplied comparer. equalsCases returns false for a
            /// non-ManagementMsg argument or for a different case.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    return DatabaseActor.equalsCases<T>(this, obj, comp, null);
                }
                return obj == null;
            }

            /// <summary>
            /// Equality without a custom comparer. Both sides must have the same tag, and then
            /// every field of that case must be equal. Document values are compared with F# generic
            /// equality.
            /// </summary>
            public bool Equals(ManagementMsg<T> obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = _tag;
                        int otherTag = obj._tag;
                        if (tag == otherTag)
                        {
                            switch (Tag)
                            {
                                case 0:
                                default:
                                    {
                                        Initialize initialize = (Initialize)this;
                                        Initialize initialize2 = (Initialize)obj;
                                        FSharpList<T> documents = initialize._documents;
                                        FSharpList<T> documents2 = initialize2._documents;
                                        // Initialize messages are equal when their document lists
                                        // are equal element by element, in the same order and with
                                        // the same length.
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<T>>(documents, documents2);
                                    }
                                case 1:
                                    {
                                        Add add = (Add)this;
                                        Add add2 = (Add)obj;
                                        T document = add._document;
                                        T document2 = add2._document;
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(document, document2);
                                    }
                                case 2:
                                    {
                                        Remove remove = (Remove)this;
                                        Remove remove2 = (Remove)obj;
                                        return remove._id == remove2._id;
                                    }
                                case 3:
                                    {
                                        Update update = (Update)this;
                                        Update update2 = (Update)obj;
                                        // Update messages need the same id before the documents
                                        // are compared at all. Update(4, a) against Update(5, a)
                                        // is false straight away.
                                        if (update._id == update2._id)
                                        {
                                            T document = update._document;
                                            T document2 = update2._document;
                                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(document, document2);
                                        }
                                        return false;
                                    }
                            }
                        }
                        // A different case tag always means not equal, even when the payloads
                        // would match.
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// The as-cast turns any other type, or null, into false instead of throwing. This
            /// differs from CompareTo(object), which casts directly.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ManagementMsg<T> manageMessage = obj as ManagementMsg<T>;
                if (manageMessage != null)
                {
                    return Equals(manageMessage);
                }
                return false;
            }

            /// <summary>
            /// Initialize case with tag 0. It holds the list of default documents that
            /// handleMessages inserts into the table one by one, in list order.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(ManagementMsg<>.InitializeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Initialize : ManagementMsg<T>
            {
                /// <summary>
                /// Stored once by the constructor and never changed afterwards, like every case
                /// field in this union.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<T> _documents;

                [DebuggerNonUserCode]
                internal Initialize(FSharpList<T> _documents) : base(0)
                {
                    this._documents = _documents;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public FSharpList<T> documents
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._documents;
                    }
                }
            }

            /// <summary>
            /// Add case with tag 1. It carries a single document. handleMessages hands this
            /// document to AddDocument together with the current list.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(ManagementMsg<>.AddProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Add : ManagementMsg<T>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly T _document;

                [DebuggerNonUserCode]
                internal Add(T _document) : base(1)
                {
                    this._document = _document;
                }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public T document
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._document;
                    }
                }
            }

            /// <summary>
            /// Remove case with tag 2. It carries only the integer id to match against getId
            /// results.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(ManagementMsg<>.RemoveProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Remove : ManagementMsg<T>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _id;

                [DebuggerNonUserCode]
                internal Remove(int _id) : base(2)
                {
                    this._id = _id;
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public int id
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._id;
                    }
                }
            }

            /// <summary>
            /// Update case with tag 3. The id picks which document is replaced, and the document is
            /// the replacement value.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(ManagementMsg<>.UpdateProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Update : ManagementMsg<T>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _id;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly T _document;

                [DebuggerNonUserCode]
                internal Update(int _id, T _document) : base(3)
                {
                    this._id = _id;
                    this._document = _document;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public int id
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._id;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public T document
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._document;
                    }
                }
            }

            /// <summary>
            /// Debugger view of an Initialize message that exposes only the documents list.
            /// </summary>
            internal class InitializeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ManagementMsg<T>.Initialize _obj;

                [DebuggerNonUserCode]
                public InitializeProxy(ManagementMsg<T>.Initialize obj)
                {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public FSharpList<T> documents
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._documents;
                    }
                }
            }

            /// <summary>
            /// Debugger view of an Add message that exposes its document.
            /// </summary>
            internal class AddProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ManagementMsg<T>.Add _obj;

                [DebuggerNonUserCode]
                public AddProxy(ManagementMsg<T>.Add obj)
                {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public T document
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._document;
                    }
                }
            }

            /// <summary>
            /// Debugger view of a Remove message that exposes its id.
            /// </summary>
            internal class RemoveProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ManagementMsg<T>.Remove _obj;

                [DebuggerNonUserCode]
                public RemoveProxy(ManagementMsg<T>.Remove obj)
                {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public int id
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._id;
                    }
                }
            }

            /// <summary>
            /// Debugger view of an Update message that exposes its id and its replacement document.
            /// </summary>
            internal class UpdateProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ManagementMsg<T>.Update _obj;

                [DebuggerNonUserCode]
                public UpdateProxy(ManagementMsg<T>.Update obj)
                {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public int id
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._id;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public T document
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._document;
                    }
                }
            }
        }

        /// <summary>
        /// References to the database actor and to the manager of its subscriptions.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class DatabaseActors<T> : IEquatable<DatabaseActors<T>>, IStructuralEquatable, IComparable<DatabaseActors<T>>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Handle used to send ManagementMsg&lt;T&gt; messages to the database actor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<ManagementMsg<T>> _actor;

            /// <summary>
            /// Handle to the actor that takes Subscribe messages for lists of T. Its type fixes
            /// what can be sent to it: subscription requests typed over the document list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>> _subscriptionManager;
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public IActorRef<ManagementMsg<T>> actor
            {
                get
                {
                    return this._actor;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>> subscriptionManager
            {
                get
                {
                    return this._subscriptionManager;
                }
            }

            /// <summary>
            /// Stores both references as given. Nothing here checks for null.
            /// </summary>
            public DatabaseActors(IActorRef<ManagementMsg<T>> actor, IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>> subscriptionManager)
            {
                this._actor = actor;
                this._subscriptionManager = subscriptionManager;
            }
            /// <summary>
            /// Formats the record with F# "%+A", showing both actor references with their field
            /// names.
            /// </summary>
            public override string ToString()
            {
                FSharpFunc<DatabaseActors<T>, string> format = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DatabaseActors<T>, string>>(new PrintfFormat<FSharpFunc<DatabaseActors<T>, string>, Unit, string, string, DatabaseActors<T>>("%+A"));
                return format.Invoke(this);
            }
            /// <summary>
            /// Orders by the actor reference first and compares the subscription manager only when
            /// the actors tie. A null record sorts before any instance.
            /// </summary>
            public int CompareTo(DatabaseActors<T> obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // The two nested branches pass any nonzero result through unchanged, so
                        // only an exact tie on _actor reaches the second comparison.
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<ManagementMsg<T>>>(LanguagePrimitives.GenericComparer, this._actor, obj._actor);
                        int result;
                        if (num < 0)
                        {
                            result = num;
                        }
                        else
                        {
                            if (num > 0)
                            {
                                result = num;
                            }
                            else
                            {
                                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>>>(LanguagePrimitives.GenericComparer, this._subscriptionManager, obj._subscriptionManager);
                            }
                        }
                        return result;
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            public int CompareTo(object obj)
            {
                return CompareTo((DatabaseActors<T>)obj);
            }
            /// <summary>
            /// Same two-field order as CompareTo(DatabaseActors&lt;T&gt;), but both fields are
            /// compared with the supplied comparer instead of the generic one.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                DatabaseActors<T> other = (DatabaseActors<T>)obj;
                if (this != null)
                {
                    if ((DatabaseActors<T>)obj != null)
                    {
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<ManagementMsg<T>>>(comp, this._actor, other._actor);
                        int result;
                        if (num < 0)
                        {
                            result = num;
                        }
                        else
                        {
                            if (num > 0)
                            {
                                result = num;
                            }
                            else
                            {
                                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>>>(comp, this._subscriptionManager, other._subscriptionManager);
                            }
                        }
                        return result;
                    }
                    return 1;
                }
                if ((DatabaseActors<T>)obj != null)
                {
                    return -1;
                }
                return 0;
            }
            /// <summary>
            /// Mixes _subscriptionManager first and then _actor, starting from zero. It uses the
            /// same step as the message hash: constant + (field hash + (hash &lt;&lt; 6) + (hash
            /// &gt;&gt; 2)). Swapping the two references therefore usually changes the result.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>>>(comp, this._subscriptionManager) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<ManagementMsg<T>>>(comp, this._actor) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal only when obj is a DatabaseActors&lt;T&gt; and both references match under
            /// comp. The subscription manager is checked only after the actors match.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    DatabaseActors<T> databaseActors = obj as DatabaseActors<T>;
                    if (databaseActors != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<ManagementMsg<T>>>(comp, _actor, databaseActors._actor))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>>>(comp, _subscriptionManager, databaseActors._subscriptionManager);
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Same two-field test, using F# generic equality for the actor references.
            /// </summary>
            public bool Equals(DatabaseActors<T> obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<ManagementMsg<T>>>(this._actor, obj._actor))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<AkkaUtilities.PubSub.Subscribe<FSharpList<T>>>>(this._subscriptionManager, obj._subscriptionManager);
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Like the message type's Equals(object), any non-record argument or null gives false
            /// rather than an exception.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                DatabaseActors<T> databaseActors = obj as DatabaseActors<T>;
                if (databaseActors != null)
                {
                    return Equals(databaseActors);
                }
                return false;
            }
        }

        /// <summary>
        /// Compares the payloads of two messages that CompareTo has already found to share a tag.
        /// The cast of obj to the same case is valid only because of that earlier check. The
        /// generic comparer is used for documents and lists.
        /// </summary>
        internal static int compareCases<T>(ManagementMsg<T> message, ManagementMsg<T> obj, Unit unitVar)
        {
            switch (message.Tag)
            {
                case 0:
                // Initialize payloads are ordered by F# list comparison: element by element, with
                // a shorter list that is a prefix sorting first.
                default:
                    {
                        ManagementMsg<T>.Initialize initialize = (ManagementMsg<T>.Initialize)message;
                        ManagementMsg<T>.Initialize initialize2 = (ManagementMsg<T>.Initialize)obj;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        FSharpList<T> documents = initialize._documents;
                        FSharpList<T> documents2 = initialize2._documents;
                        return documents.CompareTo(documents2, genericComparer);
                    }
                case 1:
                    {
                        ManagementMsg<T>.Add add = (ManagementMsg<T>.Add)message;
                        ManagementMsg<T>.Add add2 = (ManagementMsg<T>.Add)obj;
                        IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                        T document = add._document;
                        T document2 = add2._document;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(genericComparer2, document, document2);
                    }
                case 2:
                    {
                        ManagementMsg<T>.Remove remove = (ManagementMsg<T>.Remove)message;
                        ManagementMsg<T>.Remove remove2 = (ManagementMsg<T>.Remove)obj;
                        int id = remove._id;
                        int id2 = remove2._id;
                        // The three-way comparison yields only -1, 0 or 1. Unlike subtraction,
                        // this cannot overflow for ids near int.MinValue or int.MaxValue.
                        if (id < id2)
                        {
                            return -1;
                        }
                        return (id > id2) ? 1 : 0;
                    }
                case 3:
                    {
                        ManagementMsg<T>.Update update = (ManagementMsg<T>.Update)message;
                        ManagementMsg<T>.Update update2 = (ManagementMsg<T>.Update)obj;
                        IComparer genericComparer4 = LanguagePrimitives.GenericComparer;
                        int id = update._id;
                        int id2 = update2._id;
                        int idComparison;
                        if (id < id2)
                        {
                            idComparison = -1;
                        }
                        else
                        {
                            idComparison = ((id > id2) ? 1 : 0);
                        }
                        // The id decides the order whenever it differs. For example, Update(2, a)
                        // against Update(5, b) gives -1 without looking at the documents. Only
                        // equal ids fall through to comparing the documents.
                        if (idComparison < 0)
                        {
                            return idComparison;
                        }
                        if (idComparison > 0)
                        {
                            return idComparison;
                        }
                        T document3 = update._document;
                        T document4 = update2._document;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(genericComparer4, document3, document4);
                    }
            }
        }
        /// <summary>
        /// Same rules as compareCases, but the caller's comparer is used for documents and lists.
        /// CompareTo(object, IComparer) calls it only after the tags have matched.
        /// </summary>
        internal static int compareCasesWith<T>(IComparer comp, ManagementMsg<T> message, ManagementMsg<T> objTemp, Unit unitVar)
        {
            switch (message.Tag)
            {
                case 0:
                default:
                    {
                        ManagementMsg<T>.Initialize initialize = (ManagementMsg<T>.Initialize)message;
                        ManagementMsg<T>.Initialize initialize2 = (ManagementMsg<T>.Initialize)objTemp;
                        FSharpList<T> documents = initialize._documents;
                        FSharpList<T> documents2 = initialize2._documents;
                        return documents.CompareTo(documents2, comp);
                    }
                case 1:
                    {
                        ManagementMsg<T>.Add add = (ManagementMsg<T>.Add)message;
                        ManagementMsg<T>.Add add2 = (ManagementMsg<T>.Add)objTemp;
                        T document = add._document;
                        T document2 = add2._document;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, document, document2);
                    }
                case 2:
                    {
                        ManagementMsg<T>.Remove remove = (ManagementMsg<T>.Remove)message;
                        ManagementMsg<T>.Remove remove2 = (ManagementMsg<T>.Remove)objTemp;
                        int id = remove._id;
                        int id2 = remove2._id;
                        // Remove ids are ordered in three ways, as in compareCases: 3 against 9
                        // gives -1, 9 against 3 gives 1, and equal ids give 0.
                        return (id < id2) ? -1 : ((id > id2) ? 1 : 0);
                    }
                case 3:
                    {
                        ManagementMsg<T>.Update update = (ManagementMsg<T>.Update)message;
                        ManagementMsg<T>.Update update2 = (ManagementMsg<T>.Update)objTemp;
                        int id = update._id;
                        int id2 = update2._id;
                        int idComparison;
                        if (id < id2)
                        {
                            idComparison = -1;
                        }
                        else
                        {
                            idComparison = ((id > id2) ? 1 : 0);
                        }
                        if (idComparison < 0)
                        {
                            return idComparison;
                        }
                        if (idComparison > 0)
                        {
                            return idComparison;
                        }
                        T document3 = update._document;
                        T document4 = update2._document;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, document3, document4);
                    }
            }
        }
        /// <summary>
        /// Structural equality for Equals(object, IEqualityComparer). It returns false when obj is
        /// not a ManagementMsg&lt;T&gt; or has a different tag. Otherwise it compares the case
        /// fields, using comp for lists and documents.
        /// </summary>
        internal static bool equalsCases<T>(ManagementMsg<T> message, object obj, IEqualityComparer comp, Unit unitVar)
        {
            ManagementMsg<T> manageMessage = obj as ManagementMsg<T>;
            if (manageMessage != null)
            {
                int tag = message._tag;
                int otherTag = manageMessage._tag;
                // Compares tags before any cast, so the downcasts in the switch below cannot fail.
                if (tag == otherTag)
                {
                    switch (message.Tag)
                    {
                        case 0:
                        default:
                            {
                                ManagementMsg<T>.Initialize initialize = (ManagementMsg<T>.Initialize)message;
                                ManagementMsg<T>.Initialize initialize2 = (ManagementMsg<T>.Initialize)manageMessage;
                                FSharpList<T> documents = initialize._documents;
                                FSharpList<T> documents2 = initialize2._documents;
                                return documents.Equals(documents2, comp);
                            }
                        case 1:
                            {
                                ManagementMsg<T>.Add add = (ManagementMsg<T>.Add)message;
                                ManagementMsg<T>.Add add2 = (ManagementMsg<T>.Add)manageMessage;
                                T document = add._document;
                                T document2 = add2._document;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, document, document2);
                            }
                        case 2:
                            {
                                ManagementMsg<T>.Remove remove = (ManagementMsg<T>.Remove)message;
                                ManagementMsg<T>.Remove remove2 = (ManagementMsg<T>.Remove)manageMessage;
                                // Remove ids are plain ints, so they are compared directly and
                                // comp is not used.
                                return remove._id == remove2._id;
                            }
                        case 3:
                            {
                                ManagementMsg<T>.Update update = (ManagementMsg<T>.Update)message;
                                ManagementMsg<T>.Update update2 = (ManagementMsg<T>.Update)manageMessage;
                                if (update._id == update2._id)
                                {
                                    T document = update._document;
                                    T document2 = update2._document;
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, document, document2);
                                }
                                return false;
                            }
                    }
                }
                else
                {
                    return false;
                }
            }
            // Covers the case where obj is null or of another type.
            return false;
        }

        /// <summary>
        /// Private functions and modules for DatabaseActor. Used for further breakdown of the Akka.Net actor
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Module)]
        [AutoOpen]
        internal static partial class Private
        {
            /// <summary>
            /// One turn of the receive loop. It waits for the next message, performs the matching
            /// step on the LiteDB table, and returns the effect that continues the loop. documents
            /// is the list state carried from turn to turn. getId reads an integer id out of a
            /// document, and Remove and Update match on that id. Every step sits in TryWith, whose
            /// handler discards the exception and calls handleMessages again with the unchanged
            /// list.
            /// </summary>
            [CompilationArgumentCounts(new int[]
            {
            1,
            1,
            1,
            1,
            1
            })]
            internal static Effect<ManagementMsg<T>> handleMessages<T>(Actor<ManagementMsg<T>> ctx, IActorRef<FSharpList<T>> publisher, LiteCollection<T> table, FSharpFunc<T, int> getId, FSharpList<T> documents)
            {
                // actor.Bind on ctx.Receive() suspends the actor until one message arrives and
                // then runs the lambda with it. The effect that the lambda returns decides how the
                // next message is handled.
                return actor.Bind<ManagementMsg<T>>(ctx.Receive(), FuncConvert.FromFunc<ManagementMsg<T>, Effect<ManagementMsg<T>>>(message =>
                {
                    switch (message.Tag)
                    {
                        case 0:
                        // Tag 0, and any tag not matched below, seeds the table. actor.For goes
                        // through the defaults in list order, and then actor.Combine runs
                        // InitializeContinuation. With an empty list no insert happens and the
                        // continuation runs at once.
                        default:
                            {
                                ManagementMsg<T>.Initialize initialize = (ManagementMsg<T>.Initialize)message;
                                FSharpList<T> defaults = initialize._documents;
                                // The whole seeding step, inserts and continuation together, sits
                                // inside one TryWith. A failure at any point resumes the loop with
                                // the documents list that was passed into this turn.
                                return actor.TryWith<ManagementMsg<T>>(FuncConvert.FromFunc<Unit, Effect<ManagementMsg<T>>>(unitVar =>
                                    actor.Combine<ManagementMsg<T>>(
                                        actor.For<T, ManagementMsg<T>>(defaults, FuncConvert.FromFunc<T, Effect<ManagementMsg<T>>>(document =>
                                        {
                                            // Each id is one more than the largest id in the table
                                            // at that moment. This keeps inserted ids rising in
                                            // sequence: if the maximum is 7, three defaults get
                                            // ids 8, 9 and 10. The documents are stored under this
                                            // explicit id.
                                            int id = table.Max().AsInt32 + 1;
                                            table.Insert(new BsonValue(id), document);
                                            return ActorEffect<ManagementMsg<T>>.Ignore;
                                        })),
                                        new InitializeContinuation<T>(ctx, publisher, table, getId))),
                                    FuncConvert.FromFunc<Exception, Effect<ManagementMsg<T>>>(error => handleMessages(ctx, publisher, table, getId, documents)));
                            }
                        // Tag 1: AddDocument receives the context, publisher, table, id selector,
                        // current list and new document. Running it yields the next effect. On
                        // failure the loop resumes with the list unchanged.
                        case 1:
                            {
                                ManagementMsg<T>.Add add = (ManagementMsg<T>.Add)message;
                                T document = add._document;
                                return actor.TryWith<ManagementMsg<T>>(new AddDocument<T>(ctx, publisher, table, getId, documents, document),
                                    FuncConvert.FromFunc<Exception, Effect<ManagementMsg<T>>>(error => handleMessages(ctx, publisher, table, getId, documents)));
                            }
                        case 2:
                            {
                                ManagementMsg<T>.Remove remove = (ManagementMsg<T>.Remove)message;
                                int id = remove._id;
                                // Tag 2: RemoveDocument receives the current list and the id to
                                // drop. The error handler keeps the list as it was before this
                                // message.
                                return actor.TryWith<ManagementMsg<T>>(new RemoveDocument<T>(ctx, publisher, table, getId, documents, id),
                                    FuncConvert.FromFunc<Exception, Effect<ManagementMsg<T>>>(error => handleMessages(ctx, publisher, table, getId, documents)));
                            }
                        case 3:
                            {
                                ManagementMsg<T>.Update update = (ManagementMsg<T>.Update)message;
                                T document = update._document;
                                int id = update._id;
                                // Tag 3: UpdateDocument receives the replacement document and its
                                // id along with the current state. As with the other cases, an
                                // exception leaves the list unchanged for the next turn.
                                return actor.TryWith<ManagementMsg<T>>(new UpdateDocument<T>(ctx, publisher, table, getId, documents, document, id),
                                    FuncConvert.FromFunc<Exception, Effect<ManagementMsg<T>>>(error => handleMessages(ctx, publisher, table, getId, documents)));
                            }
                    }
                }));
            }

            [Serializable]
            internal sealed partial class InitializeContinuation<T> : FSharpFunc<Unit, Effect<ManagementMsg<T>>>
            {
                /// <summary>
                /// State captured for the step that runs after the defaults have been inserted. It
                /// holds the context, publisher, table and id selector, but not the previous
                /// document list.
                /// </summary>
                public Actor<ManagementMsg<T>> ctx;
                public IActorRef<FSharpList<T>> publisher;
                public LiteCollection<T> table;
                public FSharpFunc<T, int> getId;

                /// <summary>
                /// Built in the Initialize branch of handleMessages, after the defaults loop is
                /// described and before any insert runs.
                /// </summary>
                internal InitializeContinuation(Actor<ManagementMsg<T>> ctx, IActorRef<FSharpList<T>> publisher, LiteCollection<T> table, FSharpFunc<T, int> getId)
                {
                    this.ctx = ctx;
                    this.publisher = publisher;
                    this.table = table;
                    this.getId = getId;
                }
            }

            [Serializable]
            internal sealed partial class AddDocument<T> : FSharpFunc<Unit, Effect<ManagementMsg<T>>>
            {
                /// <summary>
                /// State captured for one Add message: the loop's shared context, publisher, table
                /// and id selector, the list as it was when the message arrived, and the document
                /// to add.
                /// </summary>
                public Actor<ManagementMsg<T>> ctx;
                public IActorRef<FSharpList<T>> publisher;
                public LiteCollection<T> table;
                public FSharpFunc<T, int> getId;
                public FSharpList<T> documents;
                public T document;

                /// <summary>
                /// Only handleMessages constructs this object, inside TryWith for tag 1.
                /// </summary>
                internal AddDocument(Actor<ManagementMsg<T>> ctx, IActorRef<FSharpList<T>> publisher, LiteCollection<T> table, FSharpFunc<T, int> getId, FSharpList<T> documents, T document)
                {
                    this.ctx = ctx;
                    this.publisher = publisher;
                    this.table = table;
                    this.getId = getId;
                    this.documents = documents;
                    this.document = document;
                }
            }

            /// <summary>
            /// Continuation that restarts the receive loop with the list stored in documents.
            /// Whatever list it is built with becomes the actor's state for the next message.
            /// </summary>
            [Serializable]
            internal sealed class AddContinuation<T> : FSharpFunc<Unit, Effect<ManagementMsg<T>>>
            {
                public Actor<ManagementMsg<T>> ctx;
                public IActorRef<FSharpList<T>> publisher;
                public LiteCollection<T> table;
                public FSharpFunc<T, int> getId;
                public FSharpList<T> documents;

                internal AddContinuation(Actor<ManagementMsg<T>> ctx, IActorRef<FSharpList<T>> publisher, LiteCollection<T> table, FSharpFunc<T, int> getId, FSharpList<T> documents)
                {
                    this.ctx = ctx;
                    this.publisher = publisher;
                    this.table = table;
                    this.getId = getId;
                    this.documents = documents;
                }

                /// <summary>
                /// Calls handleMessages again with the captured context, publisher, table, getId
                /// and documents. It does not change any of them.
                /// </summary>
                public override Effect<ManagementMsg<T>> Invoke(Unit unitVar)
                {
                    return handleMessages<T>(ctx, publisher, table, getId, documents);
                }
            }

            /// <summary>
            /// Predicate that is true for every document whose getId result differs from id.
            /// Filtering a list with it keeps every other document and drops each one with a
            /// matching id; with duplicate ids, all matches are dropped.
            /// </summary>
            [Serializable]
            internal sealed class HasOtherId<T> : FSharpFunc<T, bool>
            {
                public FSharpFunc<T, int> getId;
                public int id;

                internal HasOtherId(FSharpFunc<T, int> getId, int id)
                {
                    this.getId = getId;
                    this.id = id;
                }

                public override bool Invoke(T document)
                {
                    // Compares the extracted id with the stored id. A list with no matching id
                    // passes through a filter unchanged.
                    return !(getId.Invoke(document) == id);
                }
            }

            [Serializable]
            internal sealed partial class RemoveDocument<T> : FSharpFunc<Unit, Effect<ManagementMsg<T>>>
            {
                /// <summary>
                /// State captured for one Remove message: the shared loop state, the list when the
                /// message arrived, and the id whose documents are to be removed.
                /// </summary>
                public Actor<ManagementMsg<T>> ctx;
                public IActorRef<FSharpList<T>> publisher;
                public LiteCollection<T> table;
                public FSharpFunc<T, int> getId;
                public FSharpList<T> documents;
                public int id;

                internal RemoveDocument(Actor<ManagementMsg<T>> ctx, IActorRef<FSharpList<T>> publisher, LiteCollection<T> table, FSharpFunc<T, int> getId, FSharpList<T> documents, int id)
                {
                    this.ctx = ctx;
                    this.publisher = publisher;
                    this.table = table;
                    this.getId = getId;
                    this.documents = documents;
                    this.id = id;
                }
            }

            /// <summary>
            /// Mapping function that replaces each document whose getId result equals id by
            /// newDocument, and returns the others as they are. It checks every element, so
            /// duplicate ids are all replaced.
            /// </summary>
            [Serializable]
            internal sealed class ReplaceById<T> : FSharpFunc<T, T>
            {
                public FSharpFunc<T, int> getId;
                public T newDocument;
                public int id;

                internal ReplaceById(FSharpFunc<T, int> getId, T newDocument, int id)
                {
                    this.getId = getId;
                    this.newDocument = newDocument;
                    this.id = id;
                }

                public override T Invoke(T document)
                {
                    // Example: with id 4, a document whose getId gives 4 becomes newDocument,
                    // while one that gives 3 is returned as it is.
                    if (getId.Invoke(document) == id)
                    {
                        return newDocument;
                    }
                    return document;
                }
            }

            /// <summary>
            /// Restarts the receive loop with the captured list. Apart from its name, it is the
            /// same as AddContinuation.
            /// </summary>
            [Serializable]
            internal sealed class UpdateContinuation<T> : FSharpFunc<Unit, Effect<ManagementMsg<T>>>
            {
                public Actor<ManagementMsg<T>> ctx;
                public IActorRef<FSharpList<T>> publisher;
                public LiteCollection<T> table;
                public FSharpFunc<T, int> getId;
                public FSharpList<T> documents;

                internal UpdateContinuation(Actor<ManagementMsg<T>> ctx, IActorRef<FSharpList<T>> publisher, LiteCollection<T> table, FSharpFunc<T, int> getId, FSharpList<T> documents)
                {
                    this.ctx = ctx;
                    this.publisher = publisher;
                    this.table = table;
                    this.getId = getId;
                    this.documents = documents;
                }

                /// <summary>
                /// Hands the stored state back to handleMessages, which then waits for the next
                /// message.
                /// </summary>
                public override Effect<ManagementMsg<T>> Invoke(Unit unitVar)
                {
                    return handleMessages<T>(ctx, publisher, table, getId, documents);
                }
            }

            [Serializable]
            internal sealed partial class UpdateDocument<T> : FSharpFunc<Unit, Effect<ManagementMsg<T>>>
            {
                /// <summary>
                /// State captured for one Update message: the shared loop state, the list when the
                /// message arrived, the replacement document and the id it replaces.
                /// </summary>
                public Actor<ManagementMsg<T>> ctx;
                public IActorRef<FSharpList<T>> publisher;
                public LiteCollection<T> table;
                public FSharpFunc<T, int> getId;
                public FSharpList<T> documents;
                public T newDocument;
                public int id;

                /// <summary>
                /// Built only in the tag 3 branch of handleMessages. Note the argument order:
                /// newDocument comes before id, which is the reverse of the Update message fields.
                /// </summary>
                internal UpdateDocument(Actor<ManagementMsg<T>> ctx, IActorRef<FSharpList<T>> publisher, LiteCollection<T> table, FSharpFunc<T, int> getId, FSharpList<T> documents, T newDocument, int id)
                {
                    this.ctx = ctx;
                    this.publisher = publisher;
                    this.table = table;
                    this.getId = getId;
                    this.documents = documents;
                    this.newDocument = newDocument;
                    this.id = id;
                }
            }
        }
    }
}
