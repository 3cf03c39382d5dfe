/*
 * Runs a client manager as an Akkling event-sourced actor whose state is an immutable State
 * record: the next client id, a map from id to Client, a "moribund" list of id/facade pairs, and a
 * workflow client id. StartClientManager logs, schedules one SendPing to the actor itself after
 * pingInterval, and enters handle with empty state and ids starting at 1. handle waits for a
 * message and hands it, with the current State, to HandleReceive; continuations such as
 * HandleContinuation build a new State and call handle again, so state moves only through these
 * calls. IncrementPingsSequence yields every client with its missed-ping count raised by one,
 * except the workflow client. RemoveTimedOutClient, ClientIdFilter and ExcludeActorFilter work on
 * id/facade pairs, and handleWatching is a separate loop that stops the actor once every watched
 * actor has terminated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akkling;
using ActorRefs = Akkling.ActorRefs;
using static Akkling.Actors;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static TORRETO.AkkaUtilities.PubSub;
using TORRETO.Dynamo.Management;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ClientManager {
    /// <summary>
    /// Watching loop: waits for one message, and WatchReceive decides the next step. A Terminated
    /// for a watched actor shrinks the set, and the actor stops when the set becomes empty. Any
    /// other message gives Ignore and does not call handleWatching again.
    /// </summary>
    internal static Effect<object> handleWatching(Eventsourced<object> ctx, FSharpSet<Akka.Actor.IActorRef> actors) {
        // Each pass binds Receive to a new WatchReceive holding the current set. The shrinking set
        // therefore lives in the closure chain and is never mutated; each step gets its own
        // immutable FSharpSet.
        return ComputationExpressions.actor.Bind<object>(((Actor<object>) ctx).Receive(), new ClientManager.WatchReceive(ctx, actors));
    }

    /// <summary>
    /// One step of the main loop: waits for the next message and passes it to HandleReceive
    /// together with every dependency and the current State. A handler that wants to keep running
    /// must end by calling handle again with the State to use for the following message, as
    /// HandleContinuation does.
    /// </summary>
    internal static Effect<object> handle(IActorRefFactory parent, Types.Parameters ps, PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub, PubSubSystem<Types.NewDispatch> clientPubSub, WorkflowManager.Actors workflowMgr, Eventsourced<object> ctx, ClientManager.Private.State state) {
        // The actor computation expression's Bind suspends until Receive yields a message, then
        // invokes the HandleReceive closure with it.
        return ComputationExpressions.actor.Bind<object>(((Actor<object>) ctx).Receive(), new ClientManager.HandleReceive(parent, ps, clientListPubSub, clientPubSub, workflowMgr, ctx, state));
    }

    /// <summary>
    /// Immutable record of two strings, ip and hostName, with structural equality, hashing and
    /// ordering over both fields, ip first.
    /// </summary>
    [Serializable()]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Registration : IEquatable<Registration>, IStructuralEquatable, IComparable<Registration>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ipValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string hostNameValue;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ip {
            get {
                return this.ipValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string hostName {
            get {
                return this.hostNameValue;
            }
        }

        /// <summary>
        /// No validation: either string may be null. string.CompareOrdinal sorts null before any
        /// string, and string.Equals treats null as equal only to null, so null fields still
        /// compare consistently.
        /// </summary>
        public Registration(string ip, string hostName) {
            this.ipValue = ip;
            this.hostNameValue = hostName;
        }

        /// <summary>
        /// Uses F# "%+A" structured formatting, which prints the record with its field names.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Registration,string>>(
                new PrintfFormat<FSharpFunc<Registration,string>, Unit, string, string, Registration>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Orders by ip, then hostName, both by ordinal character codes rather than culture rules.
        /// A null argument makes a non-null instance compare greater (1).
        /// </summary>
        public int CompareTo(Registration obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    num = string.CompareOrdinal(this.ipValue, obj.ipValue);
                    if (num < 0) {
                        return num;
                    }
                    else if (num > 0) {
                        return num;
                    }

                    // Reached only when the ips are equal, so hostName breaks the tie; equal
                    // hostNames give 0.
                    return string.CompareOrdinal(this.hostNameValue, obj.hostNameValue);
                }
                else {
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is some other type. A null obj casts fine
        /// and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((Registration) obj);
        }

        /// <summary>
        /// The comparer argument is not consulted. The result is the same ip-then-hostName ordinal
        /// ordering as CompareTo(Registration), and a non-Registration obj makes the cast throw.
        /// </summary>
        public int CompareTo(object obj,IComparer comp) {
            Registration _param = (Registration) obj;
            if (this != null) {
                if (_param != null) {
                    int num = string.CompareOrdinal(this.ipValue, _param.ipValue);
                    if (num < 0) {
                        return num;
                    }
                    else if (num > 0) {
                        return num;
                    }

                    return string.CompareOrdinal(this.hostNameValue, _param.hostNameValue);
                }
                else {
                    return 1;
                }
            }
            else {
                if (_param != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Folds the fields into one int, starting from 0: for each field, num becomes a fixed
        /// constant plus the field hash plus num shifted left 6 plus num shifted right 2. hostName
        /// is folded first, then ip, so swapping the two values generally changes the hash.
        /// Arithmetic is unchecked and wraps on overflow.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                // With num still 0, both shift terms are 0, so after this step num is just the
                // constant plus hostName's hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashIntrinsic<string>(this.hostNameValue) + (num << 6) + (num >> 2));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashIntrinsic<string>(this.ipValue) + (num << 6) + (num >> 2));
                return num;
            }
            else {
                return 0;
            }
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so it matches Equals: two Registrations with the
        /// same ip and hostName hash alike.
        /// </summary>
        public sealed override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The comparer is ignored. Equality is ordinal string equality on both fields, and any obj
        /// that is not a Registration, including null, gives false.
        /// </summary>
        public bool Equals(object obj,IEqualityComparer comp) {
            if (this != null) {
                Registration _param = obj as Registration;
                if (_param != null) {
                    // ip is checked first; hostName is checked only when the ips match.
                    if (string.Equals(this.ipValue, _param.ipValue)) {
                        return string.Equals(this.hostNameValue, _param.hostNameValue);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return obj == null;
            }
        }

        /// <summary>
        /// Same two-field ordinal check as the comparer overload; a null argument gives false.
        /// </summary>
        public bool Equals(Registration obj) {
            if (this != null) {
                if (obj != null) {
                    if (string.Equals(this.ipValue, obj.ipValue)) {
                        return string.Equals(this.hostNameValue, obj.hostNameValue);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return obj == null;
            }
        }

        /// <summary>
        /// A type test guards the typed overload, so comparing with another type, or with null, is
        /// false rather than an exception.
        /// </summary>
        public sealed override bool Equals(object obj) {
            Registration _param = obj as Registration;
            if (_param != null) {
                return this.Equals(_param);
            }
            else {
                return false;
            }
        }
    }

    [Serializable()]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class TestStop : IEquatable<TestStop>, IStructuralEquatable, IComparable<TestStop>, IComparable, IStructuralComparable {
        /// <summary>
        /// Single shared instance; Instance returns it, so callers need no allocation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TestStop _unique_TestStop = new TestStop();

        [DebuggerNonUserCode()]
        internal TestStop() {
        }

        /// <summary>
        /// Accessor for the only case value. Code that builds TestStop through the internal
        /// constructor still gets an object equal to this one.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static TestStop Instance {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get {
                return _unique_TestStop;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag {
            [DebuggerNonUserCode()]
            get {
                // Constant 0 because there is only one case.
                return 0;
            }
        }

        [DebuggerNonUserCode()]
        [SpecialName]
        internal object __DebugDisplay() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TestStop, string>>(
                new PrintfFormat<FSharpFunc<TestStop, string>, Unit, string, string>("%+0.8A"))
                .Invoke(this);
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TestStop, string>>(
                new PrintfFormat<FSharpFunc<TestStop, string>, Unit, string, string, TestStop>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Any two non-null TestStops are equal in ordering. A null argument sorts below this
        /// instance (result 1).
        /// </summary>
        public int CompareTo(TestStop obj) {
            if (this != null) {
                if (obj != null) {
                    return 0;
                }
                else {
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }

        public int CompareTo(object obj) {
            return this.CompareTo((TestStop) obj);
        }

        public int CompareTo(object obj,IComparer comp) {
            TestStop _param = (TestStop) obj;
            if (this != null) {
                if (_param != null) {
                    return 0;
                }
                else {
                    return 1;
                }
            }
            else {
                if (_param != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Every TestStop hashes to 0, which agrees with all of them being equal.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            return 0;
        }

        public sealed override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality is purely a type test: true for any TestStop, false for anything else.
        /// </summary>
        public bool Equals(object obj,IEqualityComparer comp) {
            if (this != null) {
                return obj is TestStop;
            }
            else {
                return obj == null;
            }
        }

        public bool Equals(TestStop obj) {
            if (this != null) {
                return obj != null;
            }
            else {
                return obj == null;
            }
        }

        public sealed override bool Equals(object obj) {
            TestStop _param = obj as TestStop;
            if (_param != null) {
                return this.Equals(_param);
            }
            else {
                return false;
            }
        }
    }

    [Serializable()]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Cmd {
        [DebuggerNonUserCode()]
        internal Cmd() {
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Cmd NewNewClient(FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> item) {
            return new Cmd.NewClient(item);
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNewClient {
            get {
                return this is Cmd.NewClient;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Cmd NewRegister(int item1, Registration item2) {
            return new Cmd.Register(item1, item2);
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRegister {
            get {
                return this is Cmd.Register;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Cmd NewServer(FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> item1, TORRETO.FablePoc.WebGateway.Shared.ServerMsg item2) {
            return new Cmd.Server(item1, item2);
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsServer {
            get {
                return this is Cmd.Server;
            }
        }

        /// <summary>
        /// Derives the case number from the runtime type: Server is 2, Register is 1, and anything
        /// else falls to 0. This is right only because NewClient is the one remaining subclass that
        /// can exist.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [DebuggerNonUserCode()]
            get {

                // Server is tested before Register, but the two types are unrelated siblings, so
                // the order does not change the result.
                if (this is Cmd.Server) {
                    return 2;
                }
                else if (this is Cmd.Register) {
                    return 1;
                }
                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Debugger display text, built with F# structured formatting.
        /// </summary>
        [DebuggerNonUserCode()]
        [SpecialName]
        internal object __DebugDisplay() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Cmd, string>>(
                new PrintfFormat<FSharpFunc<Cmd, string>, Unit, string, string>("%+0.8A"))
                .Invoke(this);
        }

        /// <summary>
        /// Formats the case name and its fields with "%+A", as for the other union types here.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Cmd, string>>(
                new PrintfFormat<FSharpFunc<Cmd, string>, Unit, string, string, Cmd>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Case 0. It holds one read-only dispatch function, exposed as Item.
        /// </summary>
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable()]
        [SpecialName] [DebuggerTypeProxy(typeof(Cmd.NewClientDebugView))]
        public class NewClient : Cmd {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> item;

            [DebuggerNonUserCode()]
            internal NewClient(FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> item) :
                        base() {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode()]
            public FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> Item {
                [DebuggerNonUserCode()]
                get {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 1. Item1 is the int and Item2 the Registration, both read-only after construction.
        /// </summary>
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable()]
        [SpecialName] [DebuggerTypeProxy(typeof(Cmd.RegisterDebugView))]
        public class Register : Cmd {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Registration item2;

            [DebuggerNonUserCode()]
            internal Register(int item1, Registration item2) :
                        base() {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode()]
            public int Item1 {
                [DebuggerNonUserCode()]
                get {
                    return this.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode()]
            public Registration Item2 {
                [DebuggerNonUserCode()]
                get {
                    return this.item2;
                }
            }
        }

        /// <summary>
        /// Case 2. Item1 is the dispatch function and Item2 the ServerMsg, both read-only.
        /// </summary>
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable()]
        [SpecialName] [DebuggerTypeProxy(typeof(Cmd.ServerDebugView))]
        public class Server : Cmd {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TORRETO.FablePoc.WebGateway.Shared.ServerMsg item2;

            [DebuggerNonUserCode()]
            internal Server(FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> item1, TORRETO.FablePoc.WebGateway.Shared.ServerMsg item2) :
                        base() {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode()]
            public FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> Item1 {
                [DebuggerNonUserCode()]
                get {
                    return this.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode()]
            public TORRETO.FablePoc.WebGateway.Shared.ServerMsg Item2 {
                [DebuggerNonUserCode()]
                get {
                    return this.item2;
                }
            }
        }

        /// <summary>
        /// Debugger proxy types. They show each case's fields under the public Item names and reach
        /// the internal fields directly.
        /// </summary>
        [SpecialName]
        internal class NewClientDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cmd.NewClient _obj;

            [DebuggerNonUserCode()]
            public NewClientDebugView(Cmd.NewClient obj) :
                        base() {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode()]
            public FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> Item {
                [DebuggerNonUserCode()]
                get {
                    return _obj.item;
                }
            }
        }

        [SpecialName]
        internal class RegisterDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cmd.Register _obj;

            [DebuggerNonUserCode()]
            public RegisterDebugView(Cmd.Register obj) :
                        base() {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode()]
            public int Item1 {
                [DebuggerNonUserCode()]
                get {
                    return _obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode()]
            public Registration Item2 {
                [DebuggerNonUserCode()]
                get {
                    return _obj.item2;
                }
            }
        }

        [SpecialName]
        internal class ServerDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cmd.Server _obj;

            [DebuggerNonUserCode()]
            public ServerDebugView(Cmd.Server obj) :
                        base() {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode()]
            public FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> Item1 {
                [DebuggerNonUserCode()]
                get {
                    return _obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode()]
            public TORRETO.FablePoc.WebGateway.Shared.ServerMsg Item2 {
                [DebuggerNonUserCode()]
                get {
                    return _obj.item2;
                }
            }
        }
    }

    /// <summary>
    /// Closure that handleWatching binds to Receive. It carries the actor context and the set of
    /// actors still being waited on.
    /// </summary>
    [Serializable()]
    internal sealed class WatchReceive : FSharpFunc<object, Effect<object>> {
        public Eventsourced<object> ctx;

        public FSharpSet<Akka.Actor.IActorRef> actors;

        [DebuggerNonUserCode()]
        internal WatchReceive(Eventsourced<object> ctx, FSharpSet<Akka.Actor.IActorRef> actors) :
                    base() {
            this.ctx = ctx;
            this.actors = actors;
        }

        /// <summary>
        /// Example: with actors {A, B}, Terminated(A) leaves {B}, and handleWatching resumes with
        /// it; a later Terminated(B) empties the set and the actor stops.
        /// </summary>
        public override Effect<object> Invoke(object message) {
            if (message is Akka.Actor.Terminated terminated) {
                // FSharpSet.Remove returns a new set. If the terminated actor was not in the set,
                // the result equals the old set and the loop continues unchanged.
                FSharpSet<Akka.Actor.IActorRef> remaining = this.actors.Remove(terminated.ActorRef);
                // Stop is returned only at the moment the last watched actor is removed.
                if (remaining.IsEmpty) {
                    return ActorEffect<object>.Stop;
                }
                else {
                    return ClientManager.handleWatching(this.ctx, remaining);
                }
            }
            else {
                // Non-Terminated messages give Ignore here, and no further handleWatching step is
                // scheduled from this branch.
                return ActorEffect<object>.Ignore;
            }
        }
    }

    [Serializable()]
    internal sealed partial class ServerMessageContinuation : FSharpFunc<Unit, Effect<object>> {
        public IActorRefFactory parent;

        public Types.Parameters ps;

        public PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub;

        public PubSubSystem<Types.NewDispatch> clientPubSub;

        public WorkflowManager.Actors workflowMgr;

        public Eventsourced<object> ctx;

        public ClientManager.Private.State state;

        public TORRETO.FablePoc.WebGateway.Shared.ServerMsg serverMsg;

        public FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> dispatch;

        /// <summary>
        /// A mutable ref cell rather than a plain int. A closure holding the same cell sees the
        /// value stored when it reads contents, not when it was created.
        /// </summary>
        public FSharpRef<int> clientId;

        /// <summary>
        /// Immutable Client record for the client involved. Changing it means building a new Client
        /// and a new State.
        /// </summary>
        public ClientManager.Private.Client client;

        [DebuggerNonUserCode()]
        internal ServerMessageContinuation(IActorRefFactory parent, Types.Parameters ps, PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub, PubSubSystem<Types.NewDispatch> clientPubSub, WorkflowManager.Actors workflowMgr, Eventsourced<object> ctx, ClientManager.Private.State state, TORRETO.FablePoc.WebGateway.Shared.ServerMsg serverMsg, FSharpFunc<TORRETO.FablePoc.WebGateway.Shared.ClientMsg,Unit> dispatch, FSharpRef<int> clientId, ClientManager.Private.Client client) :
                    base() {
            this.parent = parent;
            this.ps = ps;
            this.clientListPubSub = clientListPubSub;
            this.clientPubSub = clientPubSub;
            this.workflowMgr = workflowMgr;
            this.ctx = ctx;
            this.state = state;
            this.serverMsg = serverMsg;
            this.dispatch = dispatch;
            this.clientId = clientId;
            this.client = client;
        }
    }

    /// <summary>
    /// Predicate over id/facade pairs that matches the pair whose id equals the ref cell's current
    /// contents.
    /// </summary>
    [Serializable()]
    internal sealed class ClientIdFilter : FSharpFunc<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>,bool> {
        public FSharpRef<int> clientId;

        [DebuggerNonUserCode()]
        internal ClientIdFilter(FSharpRef<int> clientId) :
                    base() {
            this.clientId = clientId;
        }

        /// <summary>
        /// The cell is read on each call. If clientId.contents changes between calls, later calls
        /// match a different id.
        /// </summary>
        public override bool Invoke(Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>> tupledArg) {
            return tupledArg.Item1 == this.clientId.contents;
        }
    }

    /// <summary>
    /// Hand-built enumerator for a sequence over state.clients that yields each (id, Client) pair
    /// with numPingsMissed raised by one, except the workflow client, which passes through
    /// unchanged. The field pc is its position: 0 not started, 1 enumerator just created, 2 after
    /// yielding a raised client, 3 after yielding the workflow client, 4 finished. Example: clients
    /// {1: missed 0, 2: missed 3} with workflowClient 2 yields (1, missed 1) then (2, missed 3).
    /// </summary>
    [Serializable()]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal sealed class IncrementPingsSequence : GeneratedSequenceBase<Tuple<int,ClientManager.Private.Client>> {
        /// <summary>
        /// The State snapshot enumerated. It is never modified; raised counts go into new Client
        /// objects.
        /// </summary>
        public ClientManager.Private.State state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Tuple<int,ClientManager.Private.Client>> @enum;

        /// <summary>
        /// Position in the state machine, 0 to 4; see the type comment for the meaning of each
        /// value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<int,ClientManager.Private.Client> current;

        public IncrementPingsSequence(ClientManager.Private.State state, IEnumerator<Tuple<int,ClientManager.Private.Client>> @enum, int pc, Tuple<int,ClientManager.Private.Client> current) :
                    base() {
            this.state = state;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Tuple<int,ClientManager.Private.Client>> next) {
            // Resuming after a yield (pc 2 or 3) means the underlying map enumerator has to move
            // to the next entry.
            bool advance = this.pc == 2 || this.pc == 3;
            // A pc outside 1..4, in practice 0 for a fresh instance, opens a new enumerator over
            // the map. F# Map enumeration goes in ascending key order, so clients come out sorted
            // by id.
            if (this.pc < 1 || this.pc > 4) {
                this.@enum = MapModule.ToSeq<int,ClientManager.Private.Client>(this.state.clientsValue).GetEnumerator();
                this.pc = 1;
                advance = true;
            }

            if (this.pc != 4) {
                // On an empty map, or once past the last entry, MoveNext is false and control
                // falls to the finishing steps.
                if (advance && this.@enum.MoveNext()) {
                    Tuple<int,ClientManager.Private.Client> entry = this.@enum.Current;
                    int clientId = entry.Item1;
                    ClientManager.Private.Client client = entry.Item2;
                    // The initial State uses workflowClient 0 while ids start at 1, so before a
                    // workflow client is set, every client gets its count raised.
                    if (clientId != this.state.workflowClientValue) {
                        this.pc = 2;
                        // Builds a new Client that keeps facade and registration and adds one
                        // missed ping. For example, a client at 2 missed pings is yielded with 3,
                        // and the original record in state.clients still reads 2.
                        this.current = new Tuple<int,ClientManager.Private.Client>(clientId, new ClientManager.Private.Client(client.facadeValue, client.registrationValue, client.numPingsMissedValue + 1));
                    }
                    else {
                        this.pc = 3;
                        // The workflow client's record is passed through as is, so its missed-ping
                        // count never grows here.
                        this.current = new Tuple<int,ClientManager.Private.Client>(clientId, client);
                    }
                    // Returning 1 tells the sequence base that current holds a new element.
                    return 1;
                }

                // Marks the sequence finished before disposing, so a repeated call or Close does
                // not dispose again.
                this.pc = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<int,ClientManager.Private.Client>>>(this.@enum);
                this.@enum = null;
            }

            // Clearing current and returning 0 signals the end of the sequence; this is also the
            // result of any call made after pc reached 4.
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Ends the enumeration early. If enumeration had started (pc not 0), it disposes the map
        /// enumerator, then forces pc to 4. An exception from Dispose is kept and rethrown after
        /// the state is reset.
        /// </summary>
        public override void Close() {
            Exception exception = null;
            // Loops until pc is 4. Because pc is set to 4 before Dispose runs, a throwing Dispose
            // still lets the loop end after one pass.
            while (this.pc != 4) {
                try {
                    if (this.pc != 0) {
                        this.pc = 4;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<int,ClientManager.Private.Client>>>(this.@enum);
                    }
                    this.pc = 4;
                    this.current = null;
                }
                catch (System.Exception caught) {
                    // RuntimeWrappedException carries a thrown object that is not an Exception.
                    // The wrapped value is extracted and then cast to Exception.
                    object obj = caught is RuntimeWrappedException ? ((RuntimeWrappedException) caught).WrappedException : caught;
                    exception = (Exception) obj;
                }
            }

            // The saved exception is rethrown only after the enumerator has been released and
            // current cleared.
            if (exception != null) {
                throw exception;
            }
        }

        /// <summary>
        /// True only in pc 1 to 3, while a map enumerator may be open; pc 0 has nothing to release
        /// and pc 4 has already released it.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (this.pc) {
                    case 0:
                    case 4:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode()]
        public override Tuple<int,ClientManager.Private.Client> LastGenerated {
            get {
                return this.current;
            }
        }

        /// <summary>
        /// Each new enumeration starts at pc 0 over the same state snapshot, so enumerating twice
        /// yields the same raised values twice rather than raising counts again.
        /// </summary>
        [DebuggerNonUserCode()]
        public override IEnumerator<Tuple<int,ClientManager.Private.Client>> GetFreshEnumerator() {
            return new ClientManager.IncrementPingsSequence(this.state, null, 0, null);
        }
    }

    /// <summary>
    /// Action that removes one timed-out client id from a shared ref-cell map. The facade half of
    /// the pair is not used.
    /// </summary>
    [Serializable()]
    internal sealed class RemoveTimedOutClient : FSharpFunc<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>, Effect<object>> {
        public FSharpRef<FSharpMap<int,ClientManager.Private.Client>> newClients;

        [DebuggerNonUserCode()]
        internal RemoveTimedOutClient(FSharpRef<FSharpMap<int,ClientManager.Private.Client>> newClients) :
                    base() {
            this.newClients = newClients;
        }

        public override Effect<object> Invoke(Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>> timedOut) {
            int clientId = timedOut.Item1;
            // Rebinds the cell to a new map without that id. Removing an id that is absent leaves
            // the map unchanged, so duplicate or unknown ids do no harm.
            this.newClients.contents = MapModule.Remove<int,ClientManager.Private.Client>(clientId, this.newClients.contents);
            // Ignore is returned so that the action can be run inside the actor computation
            // without changing behaviour.
            return ActorEffect<object>.Ignore;
        }
    }

    /// <summary>
    /// Continuation that resumes handle after clients have been processed, building the next State
    /// from the captured state, a list of id/facade pairs and the ref cell of updated clients.
    /// </summary>
    [Serializable()]
    internal sealed class HandleContinuation : FSharpFunc<Unit, Effect<object>> {
        public IActorRefFactory parent;

        public Types.Parameters ps;

        public PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub;

        public PubSubSystem<Types.NewDispatch> clientPubSub;

        public WorkflowManager.Actors workflowMgr;

        public Eventsourced<object> ctx;

        public ClientManager.Private.State state;

        /// <summary>
        /// Id/facade pairs that are moved into the moribund list when this continuation runs.
        /// </summary>
        public FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> clients;

        /// <summary>
        /// Shared ref cell, the same kind RemoveTimedOutClient edits. Its contents are read only
        /// when Invoke runs, so removals made before that point are included.
        /// </summary>
        public FSharpRef<FSharpMap<int,ClientManager.Private.Client>> newClients;

        [DebuggerNonUserCode()]
        internal HandleContinuation(IActorRefFactory parent, Types.Parameters ps, PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub, PubSubSystem<Types.NewDispatch> clientPubSub, WorkflowManager.Actors workflowMgr, Eventsourced<object> ctx, ClientManager.Private.State state, FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> clients, FSharpRef<FSharpMap<int,ClientManager.Private.Client>> newClients) :
                    base() {
            this.parent = parent;
            this.ps = ps;
            this.clientListPubSub = clientListPubSub;
            this.clientPubSub = clientPubSub;
            this.workflowMgr = workflowMgr;
            this.ctx = ctx;
            this.state = state;
            this.clients = clients;
            this.newClients = newClients;
        }

        public override Effect<object> Invoke(Unit unitVar) {
            // nextClientId and workflowClient are copied from the old state. clients becomes
            // newClients.contents, and moribund becomes the captured list placed before the old
            // moribund entries. Example: clients [(3,f3)] and old moribund [(1,f1)] give [(3,f3);
            // (1,f1)].
            return ClientManager.handle(this.parent, this.ps, this.clientListPubSub, this.clientPubSub, this.workflowMgr, this.ctx, new ClientManager.Private.State(this.state.nextClientIdValue, this.newClients.contents, Operators.op_Append<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>>(this.clients, this.state.moribundValue), this.state.workflowClientValue));
        }
    }

    /// <summary>
    /// Predicate over id/facade pairs that keeps every pair whose facade is not act. Filtering with
    /// it removes all entries for that actor, whatever their ids.
    /// </summary>
    [Serializable()]
    internal sealed class ExcludeActorFilter : FSharpFunc<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>, bool> {
        public ActorRefs.IActorRef<ClientFacade.Cmd> act;

        [DebuggerNonUserCode()]
        internal ExcludeActorFilter(ActorRefs.IActorRef<ClientFacade.Cmd> act) :
                    base() {
            this.act = act;
        }

        public override bool Invoke(Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>> tupledArg) {
            ActorRefs.IActorRef<ClientFacade.Cmd> facade = tupledArg.Item2;
            // Uses F# generic equality on the actor references, so two reference objects for the
            // same actor are treated as equal when their Equals says so.
            return !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<ActorRefs.IActorRef<ClientFacade.Cmd>>(facade, this.act);
        }
    }

    /// <summary>
    /// Action that asks the actor context to watch the given actor, so Akka later delivers
    /// Terminated for it. That is the message WatchReceive reacts to.
    /// </summary>
    [Serializable()]
    internal sealed class WatchActor : FSharpFunc<Akka.Actor.IActorRef, Effect<object>> {
        public Eventsourced<object> ctx;

        [DebuggerNonUserCode()]
        internal WatchActor(Eventsourced<object> ctx) :
                    base() {
            this.ctx = ctx;
        }

        /// <summary>
        /// Registers death watch and returns Ignore; handling of the later Terminated is left to
        /// the watching loop.
        /// </summary>
        public override Effect<object> Invoke(Akka.Actor.IActorRef a) {
            ((ICanWatch) this.ctx).Watch(a);
            return ActorEffect<object>.Ignore;
        }
    }

    /// <summary>
    /// Continuation that starts or resumes the watching loop with the given set, usually once the
    /// Watch calls have been made.
    /// </summary>
    [Serializable()]
    internal sealed class WatchingContinuation : FSharpFunc<Unit, Effect<object>> {
        public Eventsourced<object> ctx;

        public FSharpSet<Akka.Actor.IActorRef> actors;

        [DebuggerNonUserCode()]
        internal WatchingContinuation(Eventsourced<object> ctx, FSharpSet<Akka.Actor.IActorRef> actors) :
                    base() {
            this.ctx = ctx;
            this.actors = actors;
        }

        /// <summary>
        /// The set is passed on unchanged. Each Terminated then removes one member, as WatchReceive
        /// shows.
        /// </summary>
        public override Effect<object> Invoke(Unit unitVar) {
            return ClientManager.handleWatching(this.ctx, this.actors);
        }
    }

    [Serializable()]
    internal sealed partial class HandleReceive : FSharpFunc<object, Effect<object>> {
        public IActorRefFactory parent;

        public Types.Parameters ps;

        public PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub;

        public PubSubSystem<Types.NewDispatch> clientPubSub;

        public WorkflowManager.Actors workflowMgr;

        public Eventsourced<object> ctx;

        public ClientManager.Private.State state;

        [DebuggerNonUserCode()]
        internal HandleReceive(IActorRefFactory parent, Types.Parameters ps, PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub, PubSubSystem<Types.NewDispatch> clientPubSub, WorkflowManager.Actors workflowMgr, Eventsourced<object> ctx, ClientManager.Private.State state) :
                    base() {
            this.parent = parent;
            this.ps = ps;
            this.clientListPubSub = clientListPubSub;
            this.clientPubSub = clientPubSub;
            this.workflowMgr = workflowMgr;
            this.ctx = ctx;
            this.state = state;
        }
    }

    /// <summary>
    /// Start function given the event-sourced actor context. It sets up the ping timer and the
    /// initial state and enters the main loop.
    /// </summary>
    [Serializable()]
    internal sealed class StartClientManager : FSharpFunc<Eventsourced<object>, Effect<object>> {
        public IActorRefFactory parent;

        public Types.Parameters ps;

        public PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub;

        public PubSubSystem<Types.NewDispatch> clientPubSub;

        public WorkflowManager.Actors workflowMgr;

        [DebuggerNonUserCode()]
        internal StartClientManager(IActorRefFactory parent, Types.Parameters ps, PubSubSystem<FSharpList<ConnectedUser>> clientListPubSub, PubSubSystem<Types.NewDispatch> clientPubSub, WorkflowManager.Actors workflowMgr) :
                    base() {
            this.parent = parent;
            this.ps = ps;
            this.clientListPubSub = clientListPubSub;
            this.clientPubSub = clientPubSub;
            this.workflowMgr = workflowMgr;
        }

        public override Effect<object> Invoke(Eventsourced<object> ctx) {
            // The Eventsourced context is used through its Actor interface for logging, scheduling
            // and Self.
            Actor<object> actor = ctx;
            // Logs at debug level, so the line appears only when debug logging is enabled.
            Akka.Event.LoggingExtensions.Log(actor.Log.Value, Akka.Event.LogLevel.DebugLevel, "Starting client-manager");
            // Schedules a single SendPing message to this actor after pingInterval. Self is
            // retyped so that the typed scheduler accepts an InternalCmd. Only one delivery is
            // scheduled here.
            actor.Schedule<ClientManager.Private.InternalCmd>(ClientManager.Private.pingInterval, actor.Self.Retype<ClientManager.Private.InternalCmd>(), ClientManager.Private.InternalCmd.SendPing);
            // Ids start at 1, no clients, no moribund entries and workflow client 0. Since 0 is
            // never issued as an id, no client counts as the workflow client yet. These values
            // match State.Init.
            ClientManager.Private.State state = new ClientManager.Private.State(1, MapModule.Empty<int,ClientManager.Private.Client>(), FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>>.Empty, 0);
            // Enters the main loop with this fresh state.
            return ClientManager.handle(this.parent, this.ps, this.clientListPubSub, this.clientPubSub, this.workflowMgr, ctx, state);
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    [AutoOpen()]
    internal static partial class Private {
        /// <summary>
        /// Exposes ClientManager.pingInterval inside Private; StartClientManager reads it as the
        /// delay before the first SendPing.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static System.TimeSpan pingInterval {
            get {
                return ClientManager.pingInterval;
            }
        }

        [Serializable()]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class Client : IEquatable<ClientManager.Private.Client>, IStructuralEquatable, IComparable<ClientManager.Private.Client>, IComparable, IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Akkling.ActorRefs.IActorRef<ClientFacade.Cmd> facadeValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration> registrationValue;

            /// <summary>
            /// Counts pings missed. IncrementPingsSequence produces copies with this raised by one
            /// and never edits it in place.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int numPingsMissedValue;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal Akkling.ActorRefs.IActorRef<ClientFacade.Cmd> facade {
                get {
                    return this.facadeValue;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration> registration {
                get {
                    return this.registrationValue;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal int numPingsMissed {
                get {
                    return this.numPingsMissedValue;
                }
            }

            /// <summary>
            /// No checks are made, so a null facade or a negative count is stored as given.
            /// </summary>
            internal Client(Akkling.ActorRefs.IActorRef<ClientFacade.Cmd> facade, Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration> registration, int numPingsMissed) {
                this.facadeValue = facade;
                this.registrationValue = registration;
                this.numPingsMissedValue = numPingsMissed;
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClientManager.Private.Client, string>>(
                    new PrintfFormat<FSharpFunc<ClientManager.Private.Client, string>, Unit, string, string, ClientManager.Private.Client>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Orders by facade, then registration, then numPingsMissed, stopping at the first
            /// field that differs. A null argument sorts below this instance.
            /// </summary>
            public int CompareTo(ClientManager.Private.Client obj) {
                if (this != null) {
                    if (obj != null) {
                        // Facade references are compared through F#'s generic comparer.
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ClientFacade.Cmd>>(LanguagePrimitives.GenericComparer, this.facadeValue, obj.facadeValue);
                        if (num < 0) {
                            return num;
                        }
                        else if (num > 0) {
                            return num;
                        }

                        // F# option comparison puts None before any Some, so an unregistered
                        // client sorts before a registered one with the same facade.
                        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration>>(LanguagePrimitives.GenericComparer, this.registrationValue, obj.registrationValue);
                        if (num2 < 0) {
                            return num2;
                        }
                        else if (num2 > 0) {
                            return num2;
                        }

                        int num3 = this.numPingsMissedValue;
                        int num4 = obj.numPingsMissedValue;
                        // Gives -1, 0 or 1 without subtracting, which cannot overflow. For
                        // example, 2 against 5 gives 0 - 1 = -1, and int.MinValue against 1 also
                        // gives -1, where subtraction would have wrapped around to a positive
                        // number.
                        return (num3 > num4 ? 1 : 0) - (num3 < num4 ? 1 : 0);
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj) {
                return this.CompareTo((ClientManager.Private.Client) obj);
            }

            /// <summary>
            /// Same field order as the typed CompareTo, but each field uses the supplied comparer.
            /// A non-Client obj makes the cast throw.
            /// </summary>
            public int CompareTo(object obj,IComparer comp) {
                ClientManager.Private.Client _param = (ClientManager.Private.Client) obj;
                if (this != null) {
                    if (_param != null) {
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ClientFacade.Cmd>>(comp, this.facadeValue, _param.facadeValue);
                        if (num < 0) {
                            return num;
                        }
                        else if (num > 0) {
                            return num;
                        }

                        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration>>(comp, this.registrationValue, _param.registrationValue);
                        if (num2 < 0) {
                            return num2;
                        }
                        else if (num2 > 0) {
                            return num2;
                        }

                        int num3 = this.numPingsMissedValue;
                        int num4 = _param.numPingsMissedValue;
                        return (num3 > num4 ? 1 : 0) - (num3 < num4 ? 1 : 0);
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (_param != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Folds numPingsMissed, then registration, then facade into one int with the same
            /// constant-and-shift mixing as Registration. The comparer is passed down to the option
            /// and reference hashes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    num = -1640531527 + (this.numPingsMissedValue + (num << 6) + (num >> 2));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration>>(comp, this.registrationValue) + (num << 6) + (num >> 2));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ClientFacade.Cmd>>(comp, this.facadeValue) + (num << 6) + (num >> 2));
                    return num;
                }
                else {
                    return 0;
                }
            }

            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Field-wise equality under the given comparer. It checks facade first and returns
            /// false at the first mismatch; a non-Client obj is false.
            /// </summary>
            public bool Equals(object obj,IEqualityComparer comp) {
                if (this != null) {
                    ClientManager.Private.Client _param = obj as ClientManager.Private.Client;
                    if (_param != null) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ClientFacade.Cmd>>(comp, this.facadeValue, _param.facadeValue)) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration>>(comp, this.registrationValue, _param.registrationValue)) {
                                return this.numPingsMissedValue == _param.numPingsMissedValue;
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            /// <summary>
            /// Typed equality through F# equality on each field; a count differing by one ping is
            /// enough to make it false.
            /// </summary>
            public bool Equals(ClientManager.Private.Client obj) {
                if (this != null) {
                    if (obj != null) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<ClientFacade.Cmd>>(this.facadeValue, obj.facadeValue)) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<ClientManager.Registration>>(this.registrationValue, obj.registrationValue)) {
                                return this.numPingsMissedValue == obj.numPingsMissedValue;
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj) {
                ClientManager.Private.Client _param = obj as ClientManager.Private.Client;
                if (_param != null) {
                    return this.Equals(_param);
                }
                else {
                    return false;
                }
            }
        }

        [Serializable()]
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal class Evt : IEquatable<ClientManager.Private.Evt>, IStructuralEquatable, IComparable<ClientManager.Private.Evt>, IComparable, IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The field-less case is a singleton built with tag 0, and every NewClientReceived is
            /// this instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ClientManager.Private.Evt _unique_NewClientReceived = new ClientManager.Private.Evt(0);

            [DebuggerNonUserCode()]
            internal Evt(int _tag) :
                        base() {
                // _tag is set once here; the case accessors and all comparisons branch on it.
                this._tag = _tag;
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static ClientManager.Private.Evt NewClientReceived {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get {
                    return ClientManager.Private.Evt._unique_NewClientReceived;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsNewClientReceived {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 0;
                }
            }

            /// <summary>
            /// Builds a Registered event; the three values are stored as given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static ClientManager.Private.Evt NewRegistered(int item1, ClientManager.Registration item2, ClientManager.Private.Client item3) {
                return new ClientManager.Private.Evt.Registered(item1, item2, item3);
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsRegistered {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 1;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            internal static ClientManager.Private.Evt NewClientStarted(int item1, ClientManager.Private.Client item2) {
                return new ClientManager.Private.Evt.ClientStarted(item1, item2);
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsClientStarted {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 2;
                }
            }

            /// <summary>
            /// Builds a ClientsTimedOut event from a list of id/facade pairs; an empty list is
            /// accepted.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            internal static ClientManager.Private.Evt NewClientsTimedOut(FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> item) {
                return new ClientManager.Private.Evt.ClientsTimedOut(item);
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsClientsTimedOut {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 3;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            internal static ClientManager.Private.Evt NewWorkflowClientChanged(int item) {
                return new ClientManager.Private.Evt.WorkflowClientChanged(item);
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsWorkflowClientChanged {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 4;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag {
                [DebuggerNonUserCode()]
                get {
                    return this._tag;
                }
            }

            [DebuggerNonUserCode()]
            [SpecialName]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClientManager.Private.Evt, string>>(
                    new PrintfFormat<FSharpFunc<ClientManager.Private.Evt, string>, Unit, string, string>("%+0.8A"))
                    .Invoke(this);
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClientManager.Private.Evt, string>>(
                    new PrintfFormat<FSharpFunc<ClientManager.Private.Evt, string>, Unit, string, string, ClientManager.Private.Evt>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Events of different cases are ordered by tag. Events of the same case compare their
            /// fields in declaration order, and two NewClientReceived events are equal (0). A null
            /// argument sorts below this instance.
            /// </summary>
            public int CompareTo(ClientManager.Private.Evt obj) {
                if (this != null) {
                    if (obj != null) {
                        int tag = this._tag;
                        int tag2 = obj._tag;
                        if (tag == tag2) {
                            IComparer comp = LanguagePrimitives.GenericComparer;
                            switch (this.Tag) {
                                case 1: {
                                    Registered self = (Registered) this;
                                    Registered other = (Registered) obj;
                                    // Sign comparison of the ints, so extreme values cannot
                                    // overflow the result.
                                    int num = (self.item1 > other.item1 ? 1 : 0) - (self.item1 < other.item1 ? 1 : 0);
                                    if (num < 0) {
                                        return num;
                                    }
                                    else if (num > 0) {
                                        return num;
                                    }

                                    // Defers to Registration's own comparison, which orders
                                    // ordinally by ip, then hostName.
                                    num = self.item2.CompareTo((object) other.item2, comp);
                                    if (num < 0) {
                                        return num;
                                    }
                                    else if (num > 0) {
                                        return num;
                                    }

                                    return self.item3.CompareTo((object) other.item3, comp);
                                }
                                case 2: {
                                    ClientStarted self = (ClientStarted) this;
                                    ClientStarted other = (ClientStarted) obj;
                                    int num = (self.item1 > other.item1 ? 1 : 0) - (self.item1 < other.item1 ? 1 : 0);
                                    if (num < 0) {
                                        return num;
                                    }
                                    else if (num > 0) {
                                        return num;
                                    }

                                    return self.item2.CompareTo((object) other.item2, comp);
                                }
                                case 3: {
                                    ClientsTimedOut self = (ClientsTimedOut) this;
                                    ClientsTimedOut other = (ClientsTimedOut) obj;
                                    // F# lists compare element by element. A shorter list that is
                                    // a prefix of the other sorts first.
                                    return ((IStructuralComparable) self.item).CompareTo(other.item, comp);
                                }
                                case 4: {
                                    WorkflowClientChanged self = (WorkflowClientChanged) this;
                                    WorkflowClientChanged other = (WorkflowClientChanged) obj;
                                    return (self.item > other.item ? 1 : 0) - (self.item < other.item ? 1 : 0);
                                }
                                // Only tag 0, NewClientReceived, reaches here; with no fields, any
                                // two instances are equal.
                                default:
                                    return 0;
                            }
                        }
                        else {
                            // Tags are 0 to 4, so the difference stays small; for example,
                            // ClientStarted (2) against Registered (1) gives 1.
                            return tag - tag2;
                        }
                    }
                    else {
                        // A null argument sorts below any event.
                        return 1;
                    }
                }
                else {
                    if (obj != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj) {
                return this.CompareTo((ClientManager.Private.Evt) obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but each field comparison uses the supplied
            /// comparer. A non-Evt obj makes the cast throw.
            /// </summary>
            public int CompareTo(object obj,IComparer comp) {
                ClientManager.Private.Evt _param = (ClientManager.Private.Evt) obj;
                if (this != null) {
                    if (_param != null) {
                        int tag = this._tag;
                        int tag2 = _param._tag;
                        if (tag == tag2) {
                            switch (this.Tag) {
                                case 1: {
                                    Registered self = (Registered) this;
                                    Registered other = (Registered) _param;
                                    int num = (self.item1 > other.item1 ? 1 : 0) - (self.item1 < other.item1 ? 1 : 0);
                                    if (num < 0) {
                                        return num;
                                    }
                                    else if (num > 0) {
                                        return num;
                                    }

                                    num = self.item2.CompareTo((object) other.item2, comp);
                                    if (num < 0) {
                                        return num;
                                    }
                                    else if (num > 0) {
                                        return num;
                                    }

                                    return self.item3.CompareTo((object) other.item3, comp);
                                }
                                case 2: {
                                    ClientStarted self = (ClientStarted) this;
                                    ClientStarted other = (ClientStarted) _param;
                                    int num = (self.item1 > other.item1 ? 1 : 0) - (self.item1 < other.item1 ? 1 : 0);
                                    if (num < 0) {
                                        return num;
                                    }
                                    else if (num > 0) {
                                        return num;
                                    }

                                    return self.item2.CompareTo((object) other.item2, comp);
                                }
                                case 3: {
                                    ClientsTimedOut self = (ClientsTimedOut) this;
                                    ClientsTimedOut other = (ClientsTimedOut) _param;
                                    return ((IStructuralComparable) self.item).CompareTo(other.item, comp);
                                }
                                case 4: {
                                    WorkflowClientChanged self = (WorkflowClientChanged) this;
                                    WorkflowClientChanged other = (WorkflowClientChanged) _param;
                                    return (self.item > other.item ? 1 : 0) - (self.item < other.item ? 1 : 0);
                                }
                                default:
                                    return 0;
                            }
                        }
                        else {
                            return tag - tag2;
                        }
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (_param != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Starts from the case's tag, then folds in its fields from last to first with the
            /// shared constant-and-shift mixing. Equal events therefore hash alike, and different
            /// cases are likely to differ even with similar fields.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    switch (this.Tag) {
                        case 1: {
                            Registered self = (Registered) this;
                            // Seeding with the tag separates, for example, Registered and
                            // ClientStarted events that share an id and Client.
                            num = 1;
                            num = -1640531527 + (self.item3.GetHashCode(comp) + (num << 6) + (num >> 2));
                            num = -1640531527 + (self.item2.GetHashCode(comp) + (num << 6) + (num >> 2));
                            num = -1640531527 + (self.item1 + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 2: {
                            ClientStarted self = (ClientStarted) this;
                            num = 2;
                            num = -1640531527 + (self.item2.GetHashCode(comp) + (num << 6) + (num >> 2));
                            num = -1640531527 + (self.item1 + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 3: {
                            ClientsTimedOut self = (ClientsTimedOut) this;
                            num = 3;
                            num = -1640531527 + (((IStructuralEquatable) self.item).GetHashCode(comp) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 4: {
                            WorkflowClientChanged self = (WorkflowClientChanged) this;
                            num = 4;
                            num = -1640531527 + (self.item + (num << 6) + (num >> 2));
                            return num;
                        }
                        // NewClientReceived hashes to its tag, 0.
                        default:
                            return this._tag;
                    }
                }
                else {
                    return 0;
                }
            }

            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Two events are equal only if their tags match and every field matches under the
            /// comparer. A non-Evt obj, or a different case, is false.
            /// </summary>
            public bool Equals(object obj,IEqualityComparer comp) {
                if (this != null) {
                    ClientManager.Private.Evt _param = obj as ClientManager.Private.Evt;
                    if (_param != null) {
                        int tag = this._tag;
                        int tag2 = _param._tag;
                        if (tag == tag2) {
                            switch (this.Tag) {
                                case 1: {
                                    Registered self = (Registered) this;
                                    Registered other = (Registered) _param;
                                    if (self.item1 == other.item1) {
                                        if (self.item2.Equals((object) other.item2, comp)) {
                                            return self.item3.Equals((object) other.item3, comp);
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                case 2: {
                                    ClientStarted self = (ClientStarted) this;
                                    ClientStarted other = (ClientStarted) _param;
                                    if (self.item1 == other.item1) {
                                        return self.item2.Equals((object) other.item2, comp);
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                case 3: {
                                    ClientsTimedOut self = (ClientsTimedOut) this;
                                    ClientsTimedOut other = (ClientsTimedOut) _param;
                                    return ((IStructuralEquatable) self.item).Equals(other.item, comp);
                                }
                                case 4: {
                                    WorkflowClientChanged self = (WorkflowClientChanged) this;
                                    WorkflowClientChanged other = (WorkflowClientChanged) _param;
                                    return self.item == other.item;
                                }
                                // Tag 0 has no fields, so matching tags alone make the events
                                // equal.
                                default:
                                    return true;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            public bool Equals(ClientManager.Private.Evt obj) {
                if (this != null) {
                    if (obj != null) {
                        int tag = this._tag;
                        int tag2 = obj._tag;
                        if (tag == tag2) {
                            switch (this.Tag) {
                                case 1: {
                                    Registered self = (Registered) this;
                                    Registered other = (Registered) obj;
                                    if (self.item1 == other.item1) {
                                        if (self.item2.Equals(other.item2)) {
                                            return self.item3.Equals(other.item3);
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                case 2: {
                                    ClientStarted self = (ClientStarted) this;
                                    ClientStarted other = (ClientStarted) obj;
                                    if (self.item1 == other.item1) {
                                        return self.item2.Equals(other.item2);
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                case 3: {
                                    ClientsTimedOut self = (ClientsTimedOut) this;
                                    ClientsTimedOut other = (ClientsTimedOut) obj;
                                    // The id/facade lists are equal when they have the same length
                                    // and equal pairs in the same order.
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>>>(self.item, other.item);
                                }
                                case 4: {
                                    WorkflowClientChanged self = (WorkflowClientChanged) this;
                                    WorkflowClientChanged other = (WorkflowClientChanged) obj;
                                    return self.item == other.item;
                                }
                                default:
                                    return true;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj) {
                ClientManager.Private.Evt _param = obj as ClientManager.Private.Evt;
                if (_param != null) {
                    return this.Equals(_param);
                }
                else {
                    return false;
                }
            }

            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable()]
            [SpecialName] [DebuggerTypeProxy(typeof(Evt.RegisteredDebugView))]
            internal class Registered : Evt {
                /// <summary>
                /// Each case class fixes its tag through base(n) and keeps its fields read-only, so
                /// an event cannot change after it is created.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ClientManager.Registration item2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ClientManager.Private.Client item3;

                [DebuggerNonUserCode()]
                internal Registered(int item1, ClientManager.Registration item2, ClientManager.Private.Client item3) :
                            base(1) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode()]
                internal int Item1 {
                    [DebuggerNonUserCode()]
                    get {
                        return this.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode()]
                internal ClientManager.Registration Item2 {
                    [DebuggerNonUserCode()]
                    get {
                        return this.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode()]
                internal ClientManager.Private.Client Item3 {
                    [DebuggerNonUserCode()]
                    get {
                        return this.item3;
                    }
                }
            }

            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable()]
            [SpecialName] [DebuggerTypeProxy(typeof(Evt.ClientStartedDebugView))]
            internal class ClientStarted : Evt {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ClientManager.Private.Client item2;

                [DebuggerNonUserCode()]
                internal ClientStarted(int item1, ClientManager.Private.Client item2) :
                            base(2) {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode()]
                internal int Item1 {
                    [DebuggerNonUserCode()]
                    get {
                        return this.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode()]
                internal ClientManager.Private.Client Item2 {
                    [DebuggerNonUserCode()]
                    get {
                        return this.item2;
                    }
                }
            }

            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable()]
            [SpecialName] [DebuggerTypeProxy(typeof(Evt.ClientsTimedOutDebugView))]
            internal class ClientsTimedOut : Evt {
                /// <summary>
                /// The list is kept by reference; F# lists are immutable, so holding it does not
                /// expose later changes.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> item;

                [DebuggerNonUserCode()]
                internal ClientsTimedOut(FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> item) :
                            base(3) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode()]
                internal FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> Item {
                    [DebuggerNonUserCode()]
                    get {
                        return this.item;
                    }
                }
            }

            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable()]
            [SpecialName] [DebuggerTypeProxy(typeof(Evt.WorkflowClientChangedDebugView))]
            internal class WorkflowClientChanged : Evt {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int item;

                [DebuggerNonUserCode()]
                internal WorkflowClientChanged(int item) :
                            base(4) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode()]
                internal int Item {
                    [DebuggerNonUserCode()]
                    get {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxies that show each event case's fields under their Item names.
            /// </summary>
            [SpecialName]
            internal class RegisteredDebugView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Evt.Registered _obj;

                [DebuggerNonUserCode()]
                public RegisteredDebugView(Evt.Registered obj) :
                            base() {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode()]
                public int Item1 {
                    [DebuggerNonUserCode()]
                    get {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode()]
                public ClientManager.Registration Item2 {
                    [DebuggerNonUserCode()]
                    get {
                        return _obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode()]
                public ClientManager.Private.Client Item3 {
                    [DebuggerNonUserCode()]
                    get {
                        return _obj.item3;
                    }
                }
            }

            [SpecialName]
            internal class ClientStartedDebugView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Evt.ClientStarted _obj;

                [DebuggerNonUserCode()]
                public ClientStartedDebugView(Evt.ClientStarted obj) :
                            base() {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode()]
                public int Item1 {
                    [DebuggerNonUserCode()]
                    get {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode()]
                public ClientManager.Private.Client Item2 {
                    [DebuggerNonUserCode()]
                    get {
                        return _obj.item2;
                    }
                }
            }

            [SpecialName]
            internal class ClientsTimedOutDebugView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Evt.ClientsTimedOut _obj;

                [DebuggerNonUserCode()]
                public ClientsTimedOutDebugView(Evt.ClientsTimedOut obj) :
                            base() {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode()]
                public FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> Item {
                    [DebuggerNonUserCode()]
                    get {
                        return _obj.item;
                    }
                }
            }

            [SpecialName]
            internal class WorkflowClientChangedDebugView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Evt.WorkflowClientChanged _obj;

                [DebuggerNonUserCode()]
                public WorkflowClientChangedDebugView(Evt.WorkflowClientChanged obj) :
                            base() {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode()]
                public int Item {
                    [DebuggerNonUserCode()]
                    get {
                        return _obj.item;
                    }
                }
            }
        }

        [Serializable()]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class State : IEquatable<ClientManager.Private.State>, IStructuralEquatable, IComparable<ClientManager.Private.State>, IComparable, IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int nextClientIdValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Microsoft.FSharp.Collections.FSharpMap<System.Int32, ClientManager.Private.Client> clientsValue;

            /// <summary>
            /// Id/facade pairs set aside here rather than kept in clients. HandleContinuation
            /// places new entries before older ones.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> moribundValue;

            /// <summary>
            /// Id of the client that IncrementPingsSequence leaves untouched. 0 matches no issued
            /// id, because ids start at 1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int workflowClientValue;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal int nextClientId {
                get {
                    return this.nextClientIdValue;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal Microsoft.FSharp.Collections.FSharpMap<System.Int32, ClientManager.Private.Client> clients {
                get {
                    return this.clientsValue;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> moribund {
                get {
                    return this.moribundValue;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal int workflowClient {
                get {
                    return this.workflowClientValue;
                }
            }

            /// <summary>
            /// Stores the four values as given; nothing checks that nextClientId is above every key
            /// in clients.
            /// </summary>
            internal State(int nextClientId, Microsoft.FSharp.Collections.FSharpMap<System.Int32, ClientManager.Private.Client> clients, FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> moribund, int workflowClient) {
                this.nextClientIdValue = nextClientId;
                this.clientsValue = clients;
                this.moribundValue = moribund;
                this.workflowClientValue = workflowClient;
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClientManager.Private.State, string>>(
                    new PrintfFormat<FSharpFunc<ClientManager.Private.State, string>, Unit, string, string, ClientManager.Private.State>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Delegates ordering to Private.compareStates with a null comparer; a null argument is
            /// handled there.
            /// </summary>
            public int CompareTo(ClientManager.Private.State obj) {
                if (this != null) {
                    return ClientManager.Private.compareStates(this, obj, (IComparer) null);
                }
                else {
                    if (obj != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj) {
                return this.CompareTo((ClientManager.Private.State) obj);
            }

            /// <summary>
            /// Casts first, so a non-State obj throws, then delegates to
            /// Private.compareStatesWithComparer with both the raw and the cast argument.
            /// </summary>
            public int CompareTo(object obj,IComparer comp) {
                ClientManager.Private.State _param = (ClientManager.Private.State) obj;
                if (this != null) {
                    return ClientManager.Private.compareStatesWithComparer(comp, this, obj, _param, (IComparer) null);
                }
                else {
                    if (_param != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Folds workflowClient, moribund, clients and nextClientId, in that order, with the
            /// constant-and-shift mixing, passing the comparer to the map and list hashes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    num = -1640531527 + (this.workflowClientValue + (num << 6) + (num >> 2));
                    num = -1640531527 + (((IStructuralEquatable) this.moribundValue).GetHashCode(comp) + (num << 6) + (num >> 2));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<System.Int32, ClientManager.Private.Client>>(comp, this.clientsValue) + (num << 6) + (num >> 2));
                    num = -1640531527 + (this.nextClientIdValue + (num << 6) + (num >> 2));
                    return num;
                }
                else {
                    return 0;
                }
            }

            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares nextClientId, then clients, then moribund, then workflowClient, and returns
            /// false at the first mismatch. The moribund lists must hold equal pairs in the same
            /// order.
            /// </summary>
            public bool Equals(object obj,IEqualityComparer comp) {
                if (this != null) {
                    ClientManager.Private.State _param = obj as ClientManager.Private.State;
                    if (_param != null) {
                        if (this.nextClientIdValue == _param.nextClientIdValue) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Collections.FSharpMap<System.Int32, ClientManager.Private.Client>>(comp, this.clientsValue, _param.clientsValue)) {
                                FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> other = this.moribundValue;
                                FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>> otherMoribund = _param.moribundValue;
                                if (((IStructuralEquatable) other).Equals(otherMoribund, comp)) {
                                    return this.workflowClientValue == _param.workflowClientValue;
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            /// <summary>
            /// A property, so each read builds a new empty State. Its values match the one
            /// StartClientManager creates: ids from 1, no clients, no moribund entries and workflow
            /// client 0.
            /// </summary>
            internal static ClientManager.Private.State Init {
                get {
                    return new ClientManager.Private.State(1, MapModule.Empty<int,ClientManager.Private.Client>(), FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>>.Empty, 0);
                }
            }

            /// <summary>
            /// Typed equality with the same field order as the comparer overload. A null argument
            /// is false.
            /// </summary>
            public bool Equals(ClientManager.Private.State obj) {
                if (this != null) {
                    if (obj != null) {
                        if (this.nextClientIdValue == obj.nextClientIdValue) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpMap<System.Int32, ClientManager.Private.Client>>(this.clientsValue, obj.clientsValue)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<int,ActorRefs.IActorRef<ClientFacade.Cmd>>>>(this.moribundValue, obj.moribundValue)) {
                                    return this.workflowClientValue == obj.workflowClientValue;
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj) {
                ClientManager.Private.State _param = obj as ClientManager.Private.State;
                if (_param != null) {
                    return this.Equals(_param);
                }
                else {
                    return false;
                }
            }
        }

        [Serializable()]
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class InternalCmd : IEquatable<ClientManager.Private.InternalCmd>, IStructuralEquatable, IComparable<ClientManager.Private.InternalCmd>, IComparable, IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// One shared instance per case, built once with its tag. The case accessors return
            /// these instances, so a Schedule call sends a shared object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ClientManager.Private.InternalCmd _unique_PublishClientList = new ClientManager.Private.InternalCmd(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ClientManager.Private.InternalCmd _unique_SendPing = new ClientManager.Private.InternalCmd(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ClientManager.Private.InternalCmd _unique_IncrementNumPings = new ClientManager.Private.InternalCmd(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ClientManager.Private.InternalCmd _unique_ClearClients = new ClientManager.Private.InternalCmd(3);

            [DebuggerNonUserCode()]
            internal InternalCmd(int _tag) :
                        base() {
                this._tag = _tag;
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static ClientManager.Private.InternalCmd PublishClientList {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get {
                    return ClientManager.Private.InternalCmd._unique_PublishClientList;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsPublishClientList {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 0;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static ClientManager.Private.InternalCmd SendPing {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get {
                    return ClientManager.Private.InternalCmd._unique_SendPing;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsSendPing {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 1;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static ClientManager.Private.InternalCmd IncrementNumPings {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get {
                    return ClientManager.Private.InternalCmd._unique_IncrementNumPings;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsIncrementNumPings {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 2;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static ClientManager.Private.InternalCmd ClearClients {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get {
                    return ClientManager.Private.InternalCmd._unique_ClearClients;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsClearClients {
                [DebuggerNonUserCode()]
                get {
                    return this.Tag == 3;
                }
            }

            [DebuggerNonUserCode()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag {
                [DebuggerNonUserCode()]
                get {
                    return this._tag;
                }
            }

            [DebuggerNonUserCode()]
            [SpecialName]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClientManager.Private.InternalCmd, string>>(
                    new PrintfFormat<FSharpFunc<ClientManager.Private.InternalCmd, string>, Unit, string, string>("%+0.8A"))
                    .Invoke(this);
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClientManager.Private.InternalCmd, string>>(
                    new PrintfFormat<FSharpFunc<ClientManager.Private.InternalCmd, string>, Unit, string, string, ClientManager.Private.InternalCmd>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Ordering is by tag alone, and equal tags give 0. A null argument sorts below this
            /// instance.
            /// </summary>
            public int CompareTo(ClientManager.Private.InternalCmd obj) {
                if (this != null) {
                    if (obj != null) {
                        int tag = this._tag;
                        int tag2 = obj._tag;
                        if (tag == tag2) {
                            return 0;
                        }
                        else {
                            // Tags are 0 to 3, so the difference cannot overflow; for example,
                            // ClearClients against SendPing gives 3 - 1 = 2.
                            return tag - tag2;
                        }
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj) {
                return this.CompareTo((ClientManager.Private.InternalCmd) obj);
            }

            public int CompareTo(object obj,IComparer comp) {
                ClientManager.Private.InternalCmd _param = (ClientManager.Private.InternalCmd) obj;
                if (this != null) {
                    if (_param != null) {
                        int tag = this._tag;
                        int tag2 = _param._tag;
                        if (tag == tag2) {
                            return 0;
                        }
                        else {
                            return tag - tag2;
                        }
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (_param != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The hash is the tag itself, so the four cases hash to 0, 1, 2 and 3.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    return this._tag;
                }
                else {
                    return 0;
                }
            }

            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal exactly when both are InternalCmd values with the same tag; the comparer is
            /// not needed, because there are no fields.
            /// </summary>
            public bool Equals(object obj,IEqualityComparer comp) {
                if (this != null) {
                    ClientManager.Private.InternalCmd _param = obj as ClientManager.Private.InternalCmd;
                    if (_param != null) {
                        int tag = this._tag;
                        int tag2 = _param._tag;
                        return tag == tag2;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            public bool Equals(ClientManager.Private.InternalCmd obj) {
                if (this != null) {
                    if (obj != null) {
                        int tag = this._tag;
                        int tag2 = obj._tag;
                        return tag == tag2;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj) {
                ClientManager.Private.InternalCmd _param = obj as ClientManager.Private.InternalCmd;
                if (_param != null) {
                    return this.Equals(_param);
                }
                else {
                    return false;
                }
            }
        }
    }
}
