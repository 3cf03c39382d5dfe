/*
 * Runs an actor that takes and gives back control of an instrument through the main daemon, using
 * either a session-scoped SetLockout/OverrideLockout command set or the plain reqControl/control
 * strings. start picks the command strings, then names and spawns a checkpointed actor whose first
 * step fetches its own reference and hands it to GetLoggerForClients. While the actor runs,
 * receiveMessage waits for any message and passes it to agi together with the shared State.
 * addOwner counts how often each actor reference holds control, cue sends the release command once
 * that count map becomes empty, and updateControlClients polls the daemon's control clients. Each
 * daemon round-trip runs through runActions, where stashWithStopCheck decides what happens to
 * messages that arrive meanwhile.
 */
using System;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.Spawn;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.DynamoCore.Daemon.Control.Common;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using Common = TORRETO.DynamoCore.Daemon.Control.Common;
using CommonActions = WAkka.Common.CommonActions;
using Logger = WAkka.Common.Logger;
using Props = WAkka.Common.Props;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentControl {
        public sealed partial class LockoutResult : System.IEquatable<InstrumentControl.LockoutResult>, System.Collections.IStructuralEquatable, System.IComparable<InstrumentControl.LockoutResult>, System.IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// True only for the case whose tag is 2, so callers can test it instead of comparing
            /// Tag to a literal.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsAlreadyHeld {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            /// <summary>
            /// Exposes the case number stored in _tag. Every comparison, equality and hash below
            /// uses only this number, so two values of the same case are interchangeable.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return this._tag; }
            }

            /// <summary>
            /// Renders the value with F#'s structured %+0.8A format for debugger views; ToString
            /// uses the plainer %+A instead.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<InstrumentControl.LockoutResult, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<InstrumentControl.LockoutResult, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Formats with %+A, which prints the case name; a new formatter is built on each call.
            /// </summary>
            public override string ToString() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<InstrumentControl.LockoutResult, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<InstrumentControl.LockoutResult, string>, Microsoft.FSharp.Core.Unit, string, string, InstrumentControl.LockoutResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case tag. Equal tags give 0, otherwise the result is the tag difference,
            /// e.g. tag 2 against tag 0 gives 2. A null argument sorts below any instance.
            /// </summary>
            public int CompareTo(InstrumentControl.LockoutResult obj) {
                if (this != null) {
                    if (obj != null) {
                        int thisTag = this._tag;
                        int otherTag = obj._tag;
                        if (thisTag == otherTag) {
                            return 0;
                        }
                        // Only the sign of this difference carries meaning; callers must not
                        // expect exactly -1 or 1.
                        return thisTag - otherTag;
                    }
                    return 1;
                }
                if (obj != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts the argument, so a value of another type throws InvalidCastException, while
            /// null reaches the null branch of the typed overload.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo((InstrumentControl.LockoutResult)obj);
            }

            /// <summary>
            /// Same tag ordering as the typed overload. The comparer comp is never consulted,
            /// because the only thing compared is the int tag.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                InstrumentControl.LockoutResult lockoutResult = (InstrumentControl.LockoutResult)obj;
                if (this != null) {
                    if (lockoutResult != null) {
                        int thisTag = this._tag;
                        int otherTag = lockoutResult._tag;
                        if (thisTag == otherTag) {
                            return 0;
                        }
                        return thisTag - otherTag;
                    }
                    return 1;
                }
                if (lockoutResult != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The hash is the tag itself, e.g. the case with tag 2 hashes to 2, which keeps it
            /// consistent with tag-only equality; comp is ignored.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    return this._tag;
                }
                return 0;
            }

            /// <summary>
            /// Routes through the structural overload with F#'s generic equality comparer, so both
            /// hashing paths give the same number.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal exactly when the tags match; a null argument is unequal to any instance.
            /// </summary>
            public bool Equals(InstrumentControl.LockoutResult obj, System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    if (obj != null) {
                        return this._tag == obj._tag;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// A null or non-LockoutResult argument yields false through the as-cast before the
            /// typed overload runs.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                InstrumentControl.LockoutResult lockoutResult = obj as InstrumentControl.LockoutResult;
                if (lockoutResult != null) {
                    return this.Equals(lockoutResult, comp);
                }
                return false;
            }

            /// <summary>
            /// Same tag test as the comparer overload; this is the one IEquatable consumers such as
            /// dictionaries call.
            /// </summary>
            public bool Equals(InstrumentControl.LockoutResult obj) {
                if (this != null) {
                    if (obj != null) {
                        return this._tag == obj._tag;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Object equality delegates to the typed Equals so it agrees with the tag-only
            /// GetHashCode.
            /// </summary>
            public sealed override bool Equals(object obj) {
                InstrumentControl.LockoutResult lockoutResult = obj as InstrumentControl.LockoutResult;
                if (lockoutResult != null) {
                    return this.Equals(lockoutResult);
                }
                return false;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        internal static partial class Internal {
            /// <summary>
            /// Sends cmd to ps.mainDaemon and discards the daemon's string reply, running that as a
            /// nested action in which stashWithStopCheck decides the fate of messages that arrive
            /// while waiting. The resulting ActionResult&lt;Unit&gt;, together with log and cmd,
            /// goes to CheckLockoutResult, which produces the bool this action yields.
            /// </summary>
            internal static ActionBase<bool, SimpleExtra> runCommand(Parameters ps, Logger log, Microsoft.FSharp.Core.FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck, string cmd)
            {
                // bindBase takes the continuation first and the action second: the daemon call
                // runs, then its result feeds CheckLockoutResult.
                return bindBase<DaemonActions.Types.ActionResult<Unit>, bool, SimpleExtra>(new CheckLockoutResult(log, cmd),
                                                                                          runActions<Unit>(stashWithStopCheck, DaemonActions.Actions.ignoreResult<string>(DaemonActions.Actions.Common.sendCommand(ps.mainDaemon, cmd)))
                );
            }

            /// <summary>
            /// Asks the main daemon for its current control clients and feeds the array result to
            /// ProcessPolledClients, which yields the next State. The flags firstTime and
            /// regainControlIfLost, forceCmd and the current state pass unchanged into that step,
            /// so the polling itself is identical on every call.
            /// </summary>
            internal static ActionBase<State, SimpleExtra> updateControlClients(Parameters ps, string forceCmd, Logger log, FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck,
                                                                                State state, bool firstTime, bool regainControlIfLost)
            {
                return bindBase<DaemonActions.Types.ActionResult<ControlClient[]>, State, SimpleExtra>(new ProcessPolledClients(ps, forceCmd, log, stashWithStopCheck, state, firstTime, regainControlIfLost),
                                                                                                       runActions<ControlClient[]>(stashWithStopCheck, DaemonActions.Actions.Common.getControlClients(ps.mainDaemon)));

            }

            /// <summary>
            /// Records one more hold of control by owner and returns the updated State through
            /// OwnerUpdateStep.
            /// </summary>
            internal static ActionBase<State, SimpleExtra> addOwner(State state, Akka.Actor.IActorRef owner)
            {
                // TryFind yields null (None) when owner has no entry yet.
                FSharpOption<int> currentCount = state.refs.TryFind(owner);
                // An absent owner starts at 1; an owner already at 2 moves to 3.
                int ownerCount = ((currentCount == null) ? 1 : (currentCount.Value + 1));

                OwnerUpdateStep handleResult = new OwnerUpdateStep(state, owner, ownerCount);

                ActionBase<Unit, SimpleExtra> watchAction;
                // Only an owner's first hold registers a watch, so the actor hears when that owner
                // terminates; later holds just raise the count.
                if (ownerCount == 1)
                {
                    // ReturnUnit discards the watch result so both branches have type Unit.
                    watchAction = bindBase<Unit, Unit, SimpleExtra>(ReturnUnit.Instance,
                                                             WAkka.Common.CommonActions.watch<object, SimpleExtra>(new TypedActorRef<object>(owner))
                    );
                }
                else
                {
                    // Zero is the do-nothing action, which lets both branches share the bind
                    // below.
                    watchAction = WAkka.Simple.actor.Zero<SimpleExtra>();
                }

                // The watch, or the no-op, runs before OwnerUpdateStep, so the owner is already
                // watched by the time its new count is handled.
                return bindBase<Unit, State, SimpleExtra>(handleResult,
                                                                watchAction);

            }

            /// <summary>
            /// Written from its callers (the release and terminated branches of agi): stores the new
            /// holder counts through ClientRefsUpdateStep, sending the release command first when
            /// the last holder is gone.
            /// </summary>
            internal static ActionBase<State, SimpleExtra> cue(Parameters ps, string releaseCmd, string forceCmd, Logger log, FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck, State state, Microsoft.FSharp.Collections.FSharpMap<Akka.Actor.IActorRef, int> numberOfUses)
            {
                // Built up front from the new map; it is bound after whichever release branch is
                // chosen below.
                ClientRefsUpdateStep next = new ClientRefsUpdateStep(ps, forceCmd, log, stashWithStopCheck, state, numberOfUses);
                ActionBase<Unit, SimpleExtra> releaseAction;
                // Release is sent only on the transition from some holders to none. For example,
                // state.refs with one owner and an empty numberOfUses sends releaseCmd, while an
                // already empty state.refs sends nothing, so repeated empty updates don't resend
                // it.
                if (numberOfUses.IsEmpty && !state.refs.IsEmpty)
                {
                    // The bool from runCommand is dropped, and the next step is bound whatever
                    // that bool is.
                    releaseAction = bindBase<Unit, Unit, SimpleExtra>(ReturnUnit.Instance,
                                                                      ignoreResult<bool, SimpleExtra>(runCommand(ps, log, stashWithStopCheck, releaseCmd)));
                }
                else
                {
                    releaseAction = WAkka.Simple.actor.Zero<SimpleExtra>();
                }
                return bindBase<Unit, State, SimpleExtra>(next, releaseAction);
            }

            /// <summary>
            /// Waits for the next message of any type and passes it to agi with every configuration
            /// value and the current State; the result type TResult is left to the caller.
            /// </summary>
            internal static ActionBase<TResult, SimpleExtra> receiveMessage<TResult>(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> self, Logger log, FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck, 
                                                                 State state)
            {

                // Receive.Any takes each message regardless of type, so any distinction between
                // message kinds is left to the continuation.
                return bindBase<object, TResult, SimpleExtra>(new agi<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, self, log, stashWithStopCheck, state),

                                                         WAkka.Simple.Actions.Receive.Any());

            }

            /// <summary>
            /// Immutable record of a command string, the time allowed for it and the actor that
            /// receives its CommandResult; Make fills in a default timeout.
            /// </summary>
            [System.Serializable]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class CommandMsg : System.IEquatable<CommandMsg>, System.Collections.IStructuralEquatable, System.IComparable<CommandMsg>, System.IComparable, System.Collections.IStructuralComparable {
                /// <summary>
                /// Backing fields are hidden from debugger browsing; the properties below expose
                /// them read-only.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal string _command;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal System.TimeSpan _timeout;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal IActorRef<TORRETO.DynamoCore.Daemon.Control.Common.CommandResult> _resultsReceiver;
                /// <summary>
                /// The Field index records declaration order as command, timeout, resultsReceiver,
                /// which is also the order CompareTo checks them in.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
                internal string command {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get { return this._command; }
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
                internal System.TimeSpan timeout {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get { return this._timeout; }
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
                internal IActorRef<TORRETO.DynamoCore.Daemon.Control.Common.CommandResult> resultsReceiver {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get { return this._resultsReceiver; }
                }


                /// <summary>
                /// DynamicDependency keeps all fields and properties of CommandMsg when the
                /// assembly is trimmed, so reflection-based formatting such as %+A still finds
                /// them.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                                                                   typeof(InstrumentControl.Internal.CommandMsg))]
                internal CommandMsg(string command, System.TimeSpan timeout, IActorRef<TORRETO.DynamoCore.Daemon.Control.Common.CommandResult> resultsReceiver) {
                    this._command = command;
                    this._timeout = timeout;
                    this._resultsReceiver = resultsReceiver;
                }

                /// <summary>
                /// Prints the record with its field names using F#'s %+A format.
                /// </summary>
                public override string ToString() {
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<InstrumentControl.Internal.CommandMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<InstrumentControl.Internal.CommandMsg, string>, Microsoft.FSharp.Core.Unit, string, string, InstrumentControl.Internal.CommandMsg>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Lexicographic order: ordinal command comparison first, then timeout, then
                /// resultsReceiver through F#'s generic comparer. A later field is looked at only
                /// when all earlier ones tie.
                /// </summary>
                public int CompareTo(InstrumentControl.Internal.CommandMsg obj) {
                    if (this != null) {
                        if (obj != null) {
                            // CompareOrdinal compares UTF-16 code units, so "B" sorts before "a"
                            // and no culture rules apply.
                            int commandOrder = string.CompareOrdinal(this._command, obj._command);
                            if (commandOrder < 0) {
                                return commandOrder;
                            }
                            if (commandOrder > 0) {
                                return commandOrder;
                            }
                            // TimeSpan compares by tick count, e.g. 5 s sorts before 30 s.
                            int timeoutOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.TimeSpan>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._timeout, obj._timeout);
                            if (timeoutOrder < 0) {
                                return timeoutOrder;
                            }
                            if (timeoutOrder > 0) {
                                return timeoutOrder;
                            }
                            // When command and timeout tie, the receiver comparison decides and is
                            // returned as is.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<CommandResult>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._resultsReceiver, obj._resultsReceiver);
                        }
                        // A null argument sorts below any instance.
                        return 1;
                    }
                    if (obj != null) {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// The cast means a non-CommandMsg argument throws InvalidCastException rather than
                /// returning an order.
                /// </summary>
                public int CompareTo(object obj) {
                    return this.CompareTo((InstrumentControl.Internal.CommandMsg)obj);
                }

                /// <summary>
                /// Same field order as the typed overload, except that timeout and receiver are
                /// compared with the supplied comp; command stays ordinal.
                /// </summary>
                public int CompareTo(object obj, System.Collections.IComparer comp) {
                    InstrumentControl.Internal.CommandMsg commandMsg = (InstrumentControl.Internal.CommandMsg)obj;
                    if (this != null) {
                        if (commandMsg != null) {
                            int commandOrder = string.CompareOrdinal(this._command, commandMsg._command);
                            if (commandOrder < 0) {
                                return commandOrder;
                            }
                            if (commandOrder > 0) {
                                return commandOrder;
                            }
                            int timeoutOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(comp, this._timeout, commandMsg._timeout);
                            if (timeoutOrder < 0) {
                                return timeoutOrder;
                            }
                            if (timeoutOrder > 0) {
                                return timeoutOrder;
                            }
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<CommandResult>>(comp, this._resultsReceiver, commandMsg._resultsReceiver);
                        }
                        return 1;
                    }
                    if (commandMsg != null) {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// Combines the fields in reverse declaration order: receiver, then timeout, then
                /// command. Each step computes hash = -1640531527 + fieldHash + (hash &lt;&lt; 6) +
                /// (hash &gt;&gt; 2). Starting from 0, the first step is just the constant plus the
                /// receiver's hash.
                /// </summary>
                public int GetHashCode(System.Collections.IEqualityComparer comp) {
                    if (this != null) {
                        int hash = 0;
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<CommandResult>>(comp, this._resultsReceiver) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.TimeSpan>(comp, this._timeout) + ((hash << 6) + (hash >> 2)));
                        int seed = -1640531527;
                        string text = this._command;
                        int textHash;
                        // A null command contributes 0, so a record without a command still
                        // hashes.
                        if (text != null) {
                            textHash = ((object)text).GetHashCode();
                        } else {
                            textHash = 0;
                        }
                        // In C#'s default unchecked context, overflow in this sum wraps around
                        // instead of throwing.
                        hash = seed + (textHash + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    return 0;
                }

                /// <summary>
                /// Uses F#'s generic equality comparer so this hash matches the comparer-free
                /// Equals.
                /// </summary>
                public sealed override int GetHashCode() {
                    return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Field-by-field equality that stops at the first mismatch: command by ordinal
                /// string equality, then timeout and receiver through comp.
                /// </summary>
                internal bool Equals(InstrumentControl.Internal.CommandMsg obj, System.Collections.IEqualityComparer comp) {
                    if (this != null) {
                        if (obj != null) {
                            if (string.Equals(this._command, obj._command)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.TimeSpan>(comp, this._timeout, obj._timeout)) {
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<CommandResult>>(comp, this._resultsReceiver, obj._resultsReceiver);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return !(obj != null);
                }

                /// <summary>
                /// Returns false for null or for another type instead of throwing, unlike
                /// CompareTo(object).
                /// </summary>
                public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                    InstrumentControl.Internal.CommandMsg commandMsg = obj as InstrumentControl.Internal.CommandMsg;
                    if (commandMsg != null) {
                        return this.Equals(commandMsg, comp);
                    }
                    return false;
                }

                /// <summary>
                /// Builds a CommandMsg, using Common.defaultCommandTimeout when timeout is None.
                /// For example, Some 5 s keeps 5 s, while an omitted timeout gets the default. The
                /// receiver comes second here but third in the constructor.
                /// </summary>
                internal static InstrumentControl.Internal.CommandMsg Make(string cmd, IActorRef<TORRETO.DynamoCore.Daemon.Control.Common.CommandResult> recv, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<System.TimeSpan> timeout) {
                    return new InstrumentControl.Internal.CommandMsg(cmd, Operators.DefaultArg<System.TimeSpan>(timeout, Common.defaultCommandTimeout), recv);
                }

                /// <summary>
                /// Same checks as the comparer overload, using F#'s ER equality for timeout and
                /// receiver; this is what IEquatable&lt;CommandMsg&gt; users get.
                /// </summary>
                public bool Equals(InstrumentControl.Internal.CommandMsg obj) {
                    if (this != null) {
                        if (obj != null) {
                            if (string.Equals(this._command, obj._command)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.TimeSpan>(this._timeout, obj._timeout)) {
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<CommandResult>>(this._resultsReceiver, obj._resultsReceiver);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return !(obj != null);
                }

                /// <summary>
                /// Delegates to the typed Equals so object equality matches GetHashCode().
                /// </summary>
                public sealed override bool Equals(object obj) {
                    InstrumentControl.Internal.CommandMsg commandMsg = obj as InstrumentControl.Internal.CommandMsg;
                    if (commandMsg != null) {
                        return this.Equals(commandMsg);
                    }
                    return false;
                }
            }

            [System.Serializable]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
            internal partial class InstrumentControlMsg : System.IEquatable<InstrumentControl.Internal.InstrumentControlMsg>, System.Collections.IStructuralEquatable, System.IComparable<InstrumentControl.Internal.InstrumentControlMsg>, System.IComparable, System.Collections.IStructuralComparable {
                /// <summary>
                /// Case number of the message; the StopActor case shown here uses 0.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly int _tag;
                /// <summary>
                /// StopActor carries no data, so this one shared instance stands for every
                /// StopActor message.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal static readonly InstrumentControl.Internal.InstrumentControlMsg _unique_StopActor = new InstrumentControl.Internal.InstrumentControlMsg(0);
            }

            /// <summary>
            /// Works out the command strings, spawns the lockout actor under ps.parent and returns
            /// its typed reference.
            /// </summary>
            internal static IActorRef<InstrumentControlMsg> start(InstrumentControl.Internal.Parameters ps) {
                // A fixed 15-second interval handed to the actor's steps; it is not read from ps.
                TimeSpan refreshTime = TimeSpan.FromSeconds(15);
                // Three mutable cells, read through .contents when the actor is built. Each branch
                // below assigns all three, so none stays null.
                FSharpRef<string> lockoutCmd = new FSharpRef<string>(null), forceCmd = new FSharpRef<string>(null), releaseCmd = new FSharpRef<string>(null);
                // Compared with F#'s generic equality; any lockoutType other than LockoutCommand
                // takes the plain-string branch.
                if (ps.lockoutType.Equals(InstrumentControl.Internal.LockoutType.LockoutCommand, LanguagePrimitives.GenericEqualityComparer)) {
                    // Formats as SetLockout followed by ps.sessionId, the number 60 and the
                    // literal LOCKOUT_CODE, separated by spaces.
                    lockoutCmd.contents = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, int, string>>("SetLockout %P() %P() %P()", new object[]{
                     (object)ps.sessionId,
                     (object)60,
                     (object)"LOCKOUT_CODE"
                   }, (System.Type[])null));
                    // Same three arguments as the lockout command, but with OverrideLockout; this
                    // becomes forceCmd.
                    forceCmd.contents = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, int, string>>("OverrideLockout %P() %P() %P()", new object[]{
                     (object)ps.sessionId,
                     (object)60,
                     (object)"LOCKOUT_CODE"
                   }, (System.Type[])null));
                    // The release form is SetLockout with 0 in the middle position, where the
                    // lockout command has 60.
                    releaseCmd.contents = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, string>>("SetLockout %P() 0 %P()", new object[]{
                     (object)ps.sessionId,
                     (object)"LOCKOUT_CODE"
                   }, (System.Type[])null));
                } else {
                    // Otherwise plain strings are used: reqControl as the lockout command, control
                    // 1 as the force command and control 0 as the release command.
                    lockoutCmd.contents = "reqControl";
                    forceCmd.contents = "control 1";
                    releaseCmd.contents = "control 0";
                }

                // Spaces in the client id become underscores, so the actor name built below
                // contains no spaces.
                string str = ps.clientId.Replace(' ', '_');
                // The child name is client-instrument-lockout, e.g. clientId "Lab PC" with
                // instName "X1" gives Lab_PC-X1-lockout, and Akka rejects a second child of
                // ps.parent with the same name. The checkpointed behaviour first gets its own
                // reference typed as IActorRef<UpdateClients>. GetLoggerForClients then receives
                // it with refreshTime and the three commands.
                IActorRef<InstrumentControlMsg> instrumentControlActor = spawn<InstrumentControlMsg>(ps.parent,
                                                                                              Props.Named(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>((Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, string>>("%P()-%P()-lockout", new object[]{
                                                             (object)str,
                                                             (object)ps.instName
                                                           }, (System.Type[])null))),
                                                              checkpointed(
                                                                  bindBase<IActorRef<UpdateClients>, Unit, SimpleExtra>(new GetLoggerForClients(ps, refreshTime, releaseCmd.contents, lockoutCmd.contents, forceCmd.contents),
                                                                                         CommonActions.getActor<UpdateClients, SimpleExtra>())
                                                              )
                );

                // Callers get the reference typed for InstrumentControlMsg, such as StopActor,
                // while inside its own steps the actor addresses itself as UpdateClients.
                return instrumentControlActor;
            }


        }
    }
}
