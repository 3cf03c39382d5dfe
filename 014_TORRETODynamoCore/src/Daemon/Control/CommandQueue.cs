/*
 * Runs one actor that passes commands to a single connection actor at a time and turns the raw
 * replies into CommandResult values. The actor starts through SimplePersist.start with no
 * connection and stashes each incoming Cmd until a NewConnection message arrives. It then
 * unstashes them and waits for commands; waitingForResults holds the connection and the command in
 * flight. On every message each state wraps a fresh handler in watchForRestart, together with a
 * RestartState value naming that state, and restartBehavior maps a stored RestartState back to the
 * matching handler. The many small FSharpFunc classes are F# closures: behavior continuations that
 * capture ctx, the connection and the command, and printf chains that format one %A argument and
 * hand the text to the actor's logger.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.Control
{
	[CompilationMapping(SourceConstructFlags.Module)]
	public static partial class CommandQueue
	{
		/// <summary>
		/// Spawns the queue actor as a child of parent under the fixed name "command-queue", with
		/// StartBehavior.Instance as its body, and retypes the untyped reference so callers can
		/// only send CmdQueueMsg. Because the name is fixed, Akka rejects a second call on the same
		/// parent with an invalid actor name error while the first child is alive. The actor still
		/// receives plain objects; the retype narrows only the sending side.
		/// </summary>
		internal static Akkling.ActorRefs.IActorRef<Common.CmdQueueMsg> commandQueue(Akka.Actor.IActorRefFactory parent)
		{
			return Akkling.Spawn.spawn<object>(parent, "command-queue", Akkling.Props.Props<object>.Create<Akkling.Actors.FunActor<object>, Akkling.Actors.Actor<object>, object>(StartBehavior.Instance)).Retype<Common.CmdQueueMsg>();
		}

		/// <summary>
		/// Message handler installed right after startup: every message goes to
		/// waitingForConnection, which is where early commands get stashed.
		/// </summary>
		[Serializable]
		internal sealed class InitialConnectionBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
		{
			/// <summary>
			/// Actor context captured for as long as this behavior is installed; the state
			/// functions use it for logging, stashing and the self path.
			/// </summary>
			public Akkling.Actors.Actor<object> ctx;

			internal InitialConnectionBehavior(Akkling.Actors.Actor<object> ctx)
			{
				this.ctx = ctx;
			}

			public override Akkling.Actors.Effect<object> Invoke(object msg)
			{
				return Internal.waitingForConnection(ctx, msg);
			}
		}

		/// <summary>
		/// Initial step given to SimplePersist.start when there is nothing to restore. It takes
		/// unit and returns Become, so the first real message is handled by
		/// InitialConnectionBehavior.
		/// </summary>
		[Serializable]
		internal sealed class InitialBehavior : FSharpFunc<Microsoft.FSharp.Core.Unit, Akkling.Actors.Effect<object>>
		{
			public Akkling.Actors.Actor<object> ctx;

			internal InitialBehavior(Akkling.Actors.Actor<object> ctx)
			{
				this.ctx = ctx;
			}

			public override Akkling.Actors.Effect<object> Invoke(Microsoft.FSharp.Core.Unit _)
			{
				FSharpFunc<object, Akkling.Actors.Effect<object>> next = new InitialConnectionBehavior(ctx);
				// Become only swaps the handler, so this step consumes no message of its own.
				return new Akkling.Actors.Become<object>(next);
			}
		}

		/// <summary>
		/// Restore step given to SimplePersist.start: it receives a RestartState and lets
		/// restartBehavior choose the matching handler, so an actor given a stored state resumes in
		/// that state.
		/// </summary>
		[Serializable]
		internal sealed class RestoreBehavior : FSharpFunc<Internal.RestartState, Akkling.Actors.Effect<object>>
		{
			public Akkling.Actors.Actor<object> ctx;

			internal RestoreBehavior(Akkling.Actors.Actor<object> ctx)
			{
				this.ctx = ctx;
			}

			public override Akkling.Actors.Effect<object> Invoke(Internal.RestartState state)
			{
				return Internal.restartBehavior(ctx, state);
			}
		}

		/// <summary>
		/// Stash predicate passed to SimplePersist.start; it captures nothing, so one shared
		/// instance is enough.
		/// </summary>
		[Serializable]
		internal sealed class IsStashable : FSharpFunc<object, bool>
		{
			internal static readonly IsStashable Instance = new IsStashable();

			internal IsStashable()
			{
			}

			public override bool Invoke(object msg)
			{
				return Internal.stashable(msg);
			}
		}

		/// <summary>
		/// Actor body for the spawned queue. For the given context it builds the initial step, the
		/// restore step and the stash predicate and hands all three to SimplePersist.start. It
		/// holds no state, so a single shared instance serves every spawn.
		/// </summary>
		[Serializable]
		internal sealed class StartBehavior : FSharpFunc<Akkling.Actors.Actor<object>, Akkling.Actors.Effect<object>>
		{
			internal static readonly StartBehavior Instance = new StartBehavior();

			internal StartBehavior()
			{
			}

			public override Akkling.Actors.Effect<object> Invoke(Akkling.Actors.Actor<object> ctx)
			{
				// The type argument fixes RestartState as the state type, which matches what
				// RestoreBehavior accepts and what watchForRestart is given with each message.
				return TORRETO.AkkaUtilities.SimplePersist.start<Internal.RestartState>(ctx, new InitialBehavior(ctx), new RestoreBehavior(ctx), IsStashable.Instance);
			}
		}

		[CompilationMapping(SourceConstructFlags.Module)]
		internal static partial class Internal
		{
			/// <summary>
			/// Length of the prompt suffix "\r\n&gt; " that ends a raw reply: carriage return, line
			/// feed, '&gt;' and a space, so 4. It must match the literal tested in
			/// parseCommandResultNew, or the trim cuts too much or too little.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Value)]
			internal static int resultTermLength => "\r\n> ".Length;

			/// <summary>
			/// Turns the raw reply for one command into a CommandResult holding the command's name
			/// and an outcome. Tags 1 to 3 of CmdRawResults are failures and are logged at error
			/// level; every other tag is read as RawResults and its text is classified. The name is
			/// read before the switch, so every outcome carries the name of the command that was
			/// sent, whatever the reply holds.
			/// </summary>
			[CompilationArgumentCounts(new[] { 1, 1, 1 })]
			internal static Common.CommandResult parseCommandResultNew(Akkling.Actors.Actor<object> ctx, Common.CommandMsg command, Common.CmdRawResults commandResult)
			{
				string commandName = command.command;
				Common.CommandOutcome outcome;
				switch (commandResult.Tag)
				{
					// Tag 1, logged as not ready to send, and tag 2, logged as a send error, both
					// give CommandSendFailure, so the result alone can't tell them apart; only the
					// log shows which one it was.
					case 1:
						Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, "Got not ready to send");
						outcome = Common.CommandOutcome.CommandSendFailure;
						break;
					case 2:
						Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, "Got send error");
						outcome = Common.CommandOutcome.CommandSendFailure;
						break;
					// Tag 3 logs the whole command with %A and gives CommandTimeout.
					case 3:
						// The chain is built inside out: TimeoutErrorLogger writes a string at
						// error level, TimeoutFormatter renders the format and feeds the text to
						// that logger, and TimeoutPrintf wraps the resulting function in a
						// TimeoutPrinter that takes the command.
						FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>> formatter = new TimeoutFormatter(new TimeoutErrorLogger(ctx));
						// Applying the format and then the command writes the text followed by the
						// structural dump of the CommandMsg in one error-level log entry.
						new TimeoutPrintf(formatter).Invoke(new PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CommandMsg>("Got timeout for %A")).Invoke(command);
						outcome = Common.CommandOutcome.CommandTimeout;
						break;
					// The default branch assumes the RawResults case; any other tag that reaches
					// it fails the cast with InvalidCastException, so a new non-text tag needs its
					// own case above.
					default:
						string results = ((Common.CmdRawResults.RawResults)commandResult)._results;
						// The prompt is stripped only when it is present. Example: "OK\r\n> " has
						// length 6, so Substring(0, 6 - 4) gives "OK"; a reply without the suffix
						// is kept whole, and a reply that is just the suffix becomes empty.
						string output = results.EndsWith("\r\n> ") ? results.Substring(0, results.Length - resultTermLength) : results;
						// The checks run in order. Text containing "Command not found" gives an
						// error with that fixed message and drops the rest of the output. Only
						// otherwise is "!ERR" looked for, and then the whole trimmed output
						// becomes the error text. Example: "x !ERR" gives CommandError("x !ERR"),
						// but text holding both markers gives CommandError("Command not found").
						if (output.Contains("Command not found"))
						{
							outcome = Common.CommandOutcome.NewCommandError("Command not found");
						}
						else if (output.Contains("!ERR"))
						{
							outcome = Common.CommandOutcome.NewCommandError(output);
						}
						else
						{
							// Anything without either marker counts as success with the trimmed
							// text, an empty reply included.
							outcome = Common.CommandOutcome.NewCommandSuccess(output);
						}
						break;
				}
				return new Common.CommandResult(commandName, outcome);
			}

			/// <summary>
			/// Wraps the handling of one message in SimplePersist.watchForRestart. The handler is
			/// paired with the RestartState that describes the current state and with a
			/// RestartStateUpdater built on the same context. Every state function calls this on
			/// every message, so the state value passed with each message always names the state
			/// that handles it. TMsg is only passed through.
			/// </summary>
			[CompilationArgumentCounts(new[] { 1, 1, 1, 1 })]
			internal static Akkling.Actors.Effect<object> watchForRestart<TState, TMsg>(Akkling.Actors.Actor<object> ctx, TState restartState, TMsg msg, FSharpFunc<object, Akkling.Actors.Effect<object>> behavior)
			{
				// TState is given for both type arguments, so the updater maps a state to a state
				// of the same type.
				return TORRETO.AkkaUtilities.SimplePersist.watchForRestart<TState, TState>(ctx, restartState, new RestartStateUpdater<TState>(ctx), msg, behavior);
			}

			/// <summary>
			/// Maps a RestartState back to a handler. WaitingForCommand resumes idling on the
			/// stored connection, WaitingForResults resumes waiting for the stored command's
			/// results on the stored connection, and every other value, in practice the
			/// WaitingForConnection singleton, resumes waiting for a connection. Each branch
			/// returns Become, so the restore itself handles no message.
			/// </summary>
			[CompilationArgumentCounts(new[] { 1, 1 })]
			internal static Akkling.Actors.Effect<object> restartBehavior(Akkling.Actors.Actor<object> ctx, RestartState state)
			{
				if (state is RestartState.WaitingForCommand waitingForCommand)
				{
					return new Akkling.Actors.Become<object>(new RestoredCommandBehavior(ctx, waitingForCommand.item));
				}
				if (state is RestartState.WaitingForResults waitingForResults)
				{
					return new Akkling.Actors.Become<object>(new RestoredResultsBehavior(ctx, waitingForResults.item1, waitingForResults.item2));
				}
				// No connection is restored on this path, so commands sent after the restore are
				// stashed again until a NewConnection arrives.
				return new Akkling.Actors.Become<object>(new RestoredConnectionBehavior(ctx));
			}

			/// <summary>
			/// Handles one message while no connection is known and passes the shared
			/// WaitingForConnection value as the restart state.
			/// </summary>
			[CompilationArgumentCounts(new[] { 1, 1 })]
			internal static Akkling.Actors.Effect<object> waitingForConnection(Akkling.Actors.Actor<object> ctx, object msg)
			{
				return watchForRestart(ctx, RestartState.WaitingForConnection, msg, new WaitingForConnectionHandler(ctx));
			}

			/// <summary>
			/// Handles one message while idle on connRef. The restart state carries connRef, so a
			/// restore reuses the same connection.
			/// </summary>
			[CompilationArgumentCounts(new[] { 1, 1, 1 })]
			internal static Akkling.Actors.Effect<object> waitingForCommand(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef, object msg)
			{
				// The NLog logger named after the actor's path is looked up on every message
				// rather than kept in a field, and is handed to the handler for tracing.
				NLog.Logger traceLog = NLog.LogManager.GetLogger(ctx.Self.Path.ToString());
				return watchForRestart(ctx, RestartState.NewWaitingForCommand(connRef), msg, new WaitingForCommandHandler(ctx, connRef, traceLog));
			}

			/// <summary>
			/// Handles one message while cmd has been sent on connRef and its results are still
			/// due. Both values go into the restart state, so a restore resumes waiting for the
			/// same command's results on that connection.
			/// </summary>
			[CompilationArgumentCounts(new[] { 1, 1, 1, 1 })]
			internal static Akkling.Actors.Effect<object> waitingForResults(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef, Common.CommandMsg cmd, object msg)
			{
				NLog.Logger traceLog = NLog.LogManager.GetLogger(ctx.Self.Path.ToString());
				return watchForRestart(ctx, RestartState.NewWaitingForResults(connRef, cmd), msg, new WaitingForResultsHandler(ctx, connRef, cmd, traceLog));
			}

			/// <summary>
			/// True for every CmdQueueMsg, whatever its case, and false for every other type, null
			/// included.
			/// </summary>
			internal static bool stashable(object msg)
			{
				return msg is Common.CmdQueueMsg;
			}

			/// <summary>
			/// Last link of the timeout printf chain: it writes the finished text to the actor's
			/// log at error level. It returns null because F# represents unit as null.
			/// </summary>
			[Serializable]
			internal sealed class TimeoutErrorLogger : FSharpFunc<string, Microsoft.FSharp.Core.Unit>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal TimeoutErrorLogger(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(string msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, msg);
					return null;
				}
			}

			/// <summary>
			/// Takes the format and returns a function of one CommandMsg. PrintFormatToStringThen
			/// renders the text once that argument arrives and passes the string to the
			/// continuation.
			/// </summary>
			[Serializable]
			internal sealed class TimeoutFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>>
			{
				/// <summary>
				/// Sink for the finished string, here the error-level logger.
				/// </summary>
				public FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;

				internal TimeoutFormatter(FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
				{
					this.continuation = continuation;
				}

				public override FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
				{
					return PrintfModule.PrintFormatToStringThen(continuation, format);
				}
			}

			/// <summary>
			/// Holds the one-argument function from TimeoutFormatter and forwards the command to it
			/// unchanged. The log entry is written when Invoke runs, not when the printer is built.
			/// </summary>
			[Serializable]
			internal sealed class TimeoutPrinter : FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> clo2;

				internal TimeoutPrinter(FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> clo2)
				{
					this.clo2 = clo2;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(Common.CommandMsg arg20)
				{
					return clo2.Invoke(arg20);
				}
			}

			/// <summary>
			/// Entry of the timeout chain. It takes the format typed with its CommandMsg argument,
			/// passes it to clo1 as its less specific PrintfFormat base, and wraps the returned
			/// function in a TimeoutPrinter.
			/// </summary>
			[Serializable]
			internal sealed class TimeoutPrintf : FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CommandMsg>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>> clo1;

				internal TimeoutPrintf(FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>> clo1)
				{
					this.clo1 = clo1;
				}

				public override FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CommandMsg> arg10)
				{
					FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> res = clo1.Invoke(arg10);
					return new TimeoutPrinter(res);
				}
			}

			[Serializable]
			internal sealed partial class RestartStateUpdater<TState> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TState, Exception, object, TState>
			{
				/// <summary>
				/// Context captured for the update function, which SimplePersist.watchForRestart
				/// receives as a three-argument F# function from the old state, an Exception and an
				/// object to the new state.
				/// </summary>
				public Akkling.Actors.Actor<object> ctx;

				internal RestartStateUpdater(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}
			}

			/// <summary>
			/// Three-case union recording where the queue stands: no connection, idle on a
			/// connection, or waiting for a command's results on a connection. Equality, hashing
			/// and ordering are structural, so two values with the same case and equal contents
			/// compare as equal.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
			[Serializable]
			[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal abstract class RestartState : IEquatable<RestartState>, System.Collections.IStructuralEquatable, IComparable<RestartState>, IComparable, System.Collections.IStructuralComparable
			{
				/// <summary>
				/// WaitingForConnection has no fields, so one shared instance stands for that case;
				/// equality still goes by tag, not by reference.
				/// </summary>
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal static readonly RestartState _unique_WaitingForConnection = new RestartState._WaitingForConnection();

				internal RestartState()
				{
				}

				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal static RestartState WaitingForConnection
				{
					[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
					get { return RestartState._unique_WaitingForConnection; }
				}

				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal bool IsWaitingForConnection
				{
					get { return this is RestartState._WaitingForConnection; }
				}

				/// <summary>
				/// Builds the idle case holding the connection to resume on.
				/// </summary>
				[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
				internal static RestartState NewWaitingForCommand(Akkling.ActorRefs.IActorRef<Common.CommandMsg> item)
				{
					return new RestartState.WaitingForCommand(item);
				}

				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal bool IsWaitingForCommand
				{
					get { return this is RestartState.WaitingForCommand; }
				}

				/// <summary>
				/// Builds the waiting case holding the connection first and the command whose
				/// results are due second.
				/// </summary>
				[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
				internal static RestartState NewWaitingForResults(Akkling.ActorRefs.IActorRef<Common.CommandMsg> item1, Common.CommandMsg item2)
				{
					return new RestartState.WaitingForResults(item1, item2);
				}

				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal bool IsWaitingForResults
				{
					get { return this is RestartState.WaitingForResults; }
				}

				/// <summary>
				/// Case number used by ordering, equality and hashing: WaitingForConnection 0,
				/// WaitingForCommand 1, WaitingForResults 2. Any subclass not tested here,
				/// _WaitingForConnection included, falls to 0.
				/// </summary>
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal int Tag
				{
					get { return this is RestartState.WaitingForResults ? 2 : this is RestartState.WaitingForCommand ? 1 : 0; }
				}

				/// <summary>
				/// Debugger text, produced by F# structural printing of this value.
				/// </summary>
				[System.Runtime.CompilerServices.SpecialName]
				internal object __DebugDisplay()
				{
					return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RestartState, string>, Microsoft.FSharp.Core.Unit, string, string>("%+0.8A")).Invoke(this);
				}

				/// <summary>
				/// Uses F# %+A structural printing, which shows the case name and its fields.
				/// </summary>
				public override string ToString()
				{
					return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RestartState, string>, Microsoft.FSharp.Core.Unit, string, string>("%+A")).Invoke(this);
				}

				/// <summary>
				/// Orders with F#'s generic comparer, so the fields inside are compared
				/// structurally.
				/// </summary>
				public int CompareTo(RestartState obj)
				{
					return this.CompareTo(obj, LanguagePrimitives.GenericComparer);
				}

				/// <summary>
				/// The cast comes first, so comparing with an object that isn't a RestartState
				/// throws InvalidCastException. A null object becomes a null RestartState and sorts
				/// below this one.
				/// </summary>
				public int CompareTo(object obj)
				{
					return this.CompareTo((RestartState)obj);
				}

				/// <summary>
				/// Orders by tag first, then by contents. Example: WaitingForResults against
				/// WaitingForCommand gives 2 - 1 = 1, so WaitingForResults sorts after it; two
				/// WaitingForConnection values give 0.
				/// </summary>
				public int CompareTo(object obj, System.Collections.IComparer comp)
				{
					RestartState other = (RestartState)obj;
					// A null argument sorts before every value.
					if (other == null)
					{
						return 1;
					}
					if (this.Tag != other.Tag)
					{
						return this.Tag - other.Tag;
					}
					// The tags are already known to match, so casting other to the same case
					// cannot fail here.
					if (this is RestartState.WaitingForCommand command)
					{
						return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, command.item, ((RestartState.WaitingForCommand)other).item);
					}
					if (this is RestartState.WaitingForResults results)
					{
						RestartState.WaitingForResults otherResults = (RestartState.WaitingForResults)other;
						// Connections are compared first; only on a tie are the commands compared,
						// using CommandMsg's own comparison with the same comparer.
						int res = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, results.item1, otherResults.item1);
						if (res != 0)
						{
							return res;
						}
						return results.item2.CompareTo(otherResults.item2, comp);
					}
					return 0;
				}

				/// <summary>
				/// Mixes the tag into the field hashes so that equal values hash equally. For
				/// WaitingForCommand, num = 1 gives (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, which is
				/// added to the connection's hash and the constant. For WaitingForResults, the
				/// start value 2 gives 128 and is first combined with the command's hash; that
				/// result is then shifted and added to the connection's hash in the same way.
				/// WaitingForConnection hashes to its tag, 0.
				/// </summary>
				public int GetHashCode(System.Collections.IEqualityComparer comp)
				{
					if (this is RestartState.WaitingForCommand command)
					{
						int num = 1;
						return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, command.item) + ((num << 6) + (num >> 2)));
					}
					if (this is RestartState.WaitingForResults results)
					{
						int num = 2;
						num = -1640531527 + (results.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
						return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, results.item1) + ((num << 6) + (num >> 2)));
					}
					return this.Tag;
				}

				/// <summary>
				/// Hashes with F#'s generic equality comparer; sealed, so all three cases share
				/// this definition.
				/// </summary>
				public sealed override int GetHashCode()
				{
					return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
				}

				/// <summary>
				/// Comparer-driven equality. A null argument or a different tag is unequal. Values
				/// of the same case compare their fields with comp, and two WaitingForConnection
				/// values are always equal.
				/// </summary>
				internal bool Equals(RestartState obj, System.Collections.IEqualityComparer comp)
				{
					if (obj == null || this.Tag != obj.Tag)
					{
						return false;
					}
					if (this is RestartState.WaitingForCommand command)
					{
						return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, command.item, ((RestartState.WaitingForCommand)obj).item);
					}
					if (this is RestartState.WaitingForResults results)
					{
						RestartState.WaitingForResults otherResults = (RestartState.WaitingForResults)obj;
						return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, results.item1, otherResults.item1) && results.item2.Equals(otherResults.item2, comp);
					}
					return true;
				}

				/// <summary>
				/// Accepts any object; anything that isn't a RestartState, null included, is
				/// unequal.
				/// </summary>
				public bool Equals(object obj, System.Collections.IEqualityComparer comp)
				{
					return obj is RestartState other && this.Equals(other, comp);
				}

				/// <summary>
				/// Follows the same rules as the comparer overload, but compares the fields with
				/// F#'s ER equality, under which NaN equals itself, so Equals stays reflexive.
				/// </summary>
				public bool Equals(RestartState obj)
				{
					if (obj == null || this.Tag != obj.Tag)
					{
						return false;
					}
					if (this is RestartState.WaitingForCommand command)
					{
						return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(command.item, ((RestartState.WaitingForCommand)obj).item);
					}
					if (this is RestartState.WaitingForResults results)
					{
						RestartState.WaitingForResults otherResults = (RestartState.WaitingForResults)obj;
						return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(results.item1, otherResults.item1) && results.item2.Equals(otherResults.item2);
					}
					return true;
				}

				/// <summary>
				/// Object.Equals is routed to the typed overload; sealed, so no case can redefine
				/// it.
				/// </summary>
				public sealed override bool Equals(object obj)
				{
					return obj is RestartState other && this.Equals(other);
				}

				/// <summary>
				/// Field-less case; this code creates it only once, for the shared instance above.
				/// </summary>
				[Serializable]
				[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
				internal class _WaitingForConnection : RestartState
				{
					internal _WaitingForConnection()
					{
					}
				}

				/// <summary>
				/// Idle case; item is the connection that commands are sent to.
				/// </summary>
				[Serializable]
				[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
				internal class WaitingForCommand : RestartState
				{
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal readonly Akkling.ActorRefs.IActorRef<Common.CommandMsg> item;

					internal WaitingForCommand(Akkling.ActorRefs.IActorRef<Common.CommandMsg> item)
					{
						this.item = item;
					}

					[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
					internal Akkling.ActorRefs.IActorRef<Common.CommandMsg> Item
					{
						get { return this.item; }
					}
				}

				/// <summary>
				/// Waiting case; item1 is the connection and item2 the command in flight, and
				/// comparison and equality check them in that order.
				/// </summary>
				[Serializable]
				[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
				internal class WaitingForResults : RestartState
				{
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal readonly Akkling.ActorRefs.IActorRef<Common.CommandMsg> item1;

					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal readonly Common.CommandMsg item2;

					internal WaitingForResults(Akkling.ActorRefs.IActorRef<Common.CommandMsg> item1, Common.CommandMsg item2)
					{
						this.item1 = item1;
						this.item2 = item2;
					}

					[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
					internal Akkling.ActorRefs.IActorRef<Common.CommandMsg> Item1
					{
						get { return this.item1; }
					}

					[CompilationMapping(SourceConstructFlags.Field, 2, 1)]
					internal Common.CommandMsg Item2
					{
						get { return this.item2; }
					}
				}
			}

			/// <summary>
			/// Handler used after restoring WaitingForConnection; like the startup handler, it
			/// forwards each message to waitingForConnection.
			/// </summary>
			[Serializable]
			internal sealed class RestoredConnectionBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal RestoredConnectionBehavior(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForConnection(ctx, msg);
				}
			}

			/// <summary>
			/// Handler used after restoring WaitingForCommand; it keeps the restored connection and
			/// forwards each message to waitingForCommand.
			/// </summary>
			[Serializable]
			internal sealed class RestoredCommandBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				internal RestoredCommandBehavior(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef)
				{
					this.ctx = ctx;
					this.connRef = connRef;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForCommand(ctx, connRef, msg);
				}
			}

			/// <summary>
			/// Handler used after restoring WaitingForResults; it keeps the restored connection and
			/// command, so results that arrive after the restore are matched to that command.
			/// </summary>
			[Serializable]
			internal sealed class RestoredResultsBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				public Common.CommandMsg command;

				internal RestoredResultsBehavior(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef, Common.CommandMsg command)
				{
					this.ctx = ctx;
					this.connRef = connRef;
					this.command = command;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForResults(ctx, connRef, command, msg);
				}
			}

			/// <summary>
			/// Sink of the new-connection printf chain: it writes the text at debug level.
			/// </summary>
			[Serializable]
			internal sealed class NewConnectionDebugLogger : FSharpFunc<string, Microsoft.FSharp.Core.Unit>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal NewConnectionDebugLogger(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(string msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, msg);
					return null;
				}
			}

			/// <summary>
			/// Renders the new-connection format for one connection reference and passes the string
			/// to the debug logger.
			/// </summary>
			[Serializable]
			internal sealed class NewConnectionFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>>
			{
				public FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;

				internal NewConnectionFormatter(FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
				{
					this.continuation = continuation;
				}

				public override FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
				{
					return PrintfModule.PrintFormatToStringThen(continuation, format);
				}
			}

			/// <summary>
			/// Forwards the connection reference to the rendering function; the log entry is
			/// written on Invoke.
			/// </summary>
			[Serializable]
			internal sealed class NewConnectionPrinter : FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> clo2;

				internal NewConnectionPrinter(FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> clo2)
				{
					this.clo2 = clo2;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(Akkling.ActorRefs.IActorRef<Common.CommandMsg> arg20)
				{
					return clo2.Invoke(arg20);
				}
			}

			/// <summary>
			/// Entry of the new-connection chain: it applies the typed format and wraps the result
			/// in a NewConnectionPrinter.
			/// </summary>
			[Serializable]
			internal sealed class NewConnectionPrintf : FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> clo1;

				internal NewConnectionPrintf(FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> clo1)
				{
					this.clo1 = clo1;
				}

				public override FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>> arg10)
				{
					FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> res = clo1.Invoke(arg10);
					return new NewConnectionPrinter(res);
				}
			}

			/// <summary>
			/// Handler installed when the first connection arrives. It forwards every later
			/// message, starting with the unstashed commands, to waitingForCommand on connRef.
			/// </summary>
			[Serializable]
			internal sealed class ConnectedCommandBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				internal ConnectedCommandBehavior(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef)
				{
					this.ctx = ctx;
					this.connRef = connRef;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForCommand(ctx, connRef, msg);
				}
			}

			/// <summary>
			/// Sink of the stash printf chain: it writes at debug level, so stashed commands show
			/// up only when debug logging is on.
			/// </summary>
			[Serializable]
			internal sealed class StashDebugLogger : FSharpFunc<string, Microsoft.FSharp.Core.Unit>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal StashDebugLogger(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(string msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, msg);
					return null;
				}
			}

			/// <summary>
			/// Renders the stash format for one CommandMsg and passes the string to the debug
			/// logger.
			/// </summary>
			[Serializable]
			internal sealed class StashFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>>
			{
				public FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;

				internal StashFormatter(FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
				{
					this.continuation = continuation;
				}

				public override FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
				{
					return PrintfModule.PrintFormatToStringThen(continuation, format);
				}
			}

			/// <summary>
			/// Forwards the command to the rendering function; the log entry is written on Invoke.
			/// </summary>
			[Serializable]
			internal sealed class StashPrinter : FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> clo2;

				internal StashPrinter(FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> clo2)
				{
					this.clo2 = clo2;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(Common.CommandMsg arg20)
				{
					return clo2.Invoke(arg20);
				}
			}

			/// <summary>
			/// Entry of the stash chain: it applies the typed format and wraps the result in a
			/// StashPrinter.
			/// </summary>
			[Serializable]
			internal sealed class StashPrintf : FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CommandMsg>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>> clo1;

				internal StashPrintf(FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>> clo1)
				{
					this.clo1 = clo1;
				}

				public override FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CommandMsg> arg10)
				{
					FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit> res = clo1.Invoke(arg10);
					return new StashPrinter(res);
				}
			}

			/// <summary>
			/// Sink of the orphan-results chain: it writes at error level, because results that
			/// arrive with no connection are dropped.
			/// </summary>
			[Serializable]
			internal sealed class OrphanResultsErrorLogger : FSharpFunc<string, Microsoft.FSharp.Core.Unit>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal OrphanResultsErrorLogger(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(string msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, msg);
					return null;
				}
			}

			/// <summary>
			/// Renders the orphan-results format for one CmdRawResults and passes the string to the
			/// error logger.
			/// </summary>
			[Serializable]
			internal sealed class OrphanResultsFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>>
			{
				public FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;

				internal OrphanResultsFormatter(FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
				{
					this.continuation = continuation;
				}

				public override FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
				{
					return PrintfModule.PrintFormatToStringThen(continuation, format);
				}
			}

			/// <summary>
			/// Forwards the raw results to the rendering function; the log entry is written on
			/// Invoke.
			/// </summary>
			[Serializable]
			internal sealed class OrphanResultsPrinter : FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> clo2;

				internal OrphanResultsPrinter(FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> clo2)
				{
					this.clo2 = clo2;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(Common.CmdRawResults arg20)
				{
					return clo2.Invoke(arg20);
				}
			}

			/// <summary>
			/// Entry of the orphan-results chain: it applies the typed format and wraps the result
			/// in an OrphanResultsPrinter.
			/// </summary>
			[Serializable]
			internal sealed class OrphanResultsPrintf : FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CmdRawResults>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>> clo1;

				internal OrphanResultsPrintf(FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>> clo1)
				{
					this.clo1 = clo1;
				}

				public override FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CmdRawResults> arg10)
				{
					FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> res = clo1.Invoke(arg10);
					return new OrphanResultsPrinter(res);
				}
			}

			/// <summary>
			/// Reacts to one message while there is no connection. Commands are stashed, results
			/// are logged as errors and dropped, and a new connection ends the wait; any message
			/// that isn't a CmdQueueMsg is ignored.
			/// </summary>
			[Serializable]
			internal sealed class WaitingForConnectionHandler : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal WaitingForConnectionHandler(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					if (msg is Common.CmdQueueMsg queueMsg)
					{
						// A command can't be sent yet, so it is logged at debug level and stashed
						// to be replayed once a connection arrives.
						if (queueMsg is Common.CmdQueueMsg.Cmd cmd)
						{
							FSharpFunc<PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>> stashFormatter = new StashFormatter(new StashDebugLogger(ctx));
							new StashPrintf(stashFormatter).Invoke(new PrintfFormat<FSharpFunc<Common.CommandMsg, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CommandMsg>("Got command when no connection, stashing: %A")).Invoke(cmd.item);
							// Stash saves the message being handled right now, so it must run
							// inside this branch while the command is the current message.
							ctx.Stash();
							// Ignore marks the message as dealt with and leaves the behavior
							// unchanged, so later commands keep being stashed.
							return Akkling.Actors.ActorEffect<object>.Ignore;
						}
						// Results arriving here are logged at error level and discarded, not
						// stashed, so they never reach a later results state.
						if (queueMsg is Common.CmdQueueMsg.Results results)
						{
							FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>> resultsFormatter = new OrphanResultsFormatter(new OrphanResultsErrorLogger(ctx));
							new OrphanResultsPrintf(resultsFormatter).Invoke(new PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CmdRawResults>("Got results when no connection: %A")).Invoke(results.item);
							return Akkling.Actors.ActorEffect<object>.Ignore;
						}
						// Any CmdQueueMsg that is neither Cmd nor Results is taken to be
						// NewConnection; any other case would fail this cast.
						Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef = ((Common.CmdQueueMsg.NewConnection)queueMsg).item;
						FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> connectionFormatter = new NewConnectionFormatter(new NewConnectionDebugLogger(ctx));
						new NewConnectionPrintf(connectionFormatter).Invoke(new PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>>("Got new connection: %A")).Invoke(connRef);
						// Stashed commands go back into the mailbox ahead of newer messages in the
						// order they were stashed. Become takes effect before they are processed,
						// so each one is handled by waitingForCommand on the new connection.
						ctx.UnstashAll();
						return new Akkling.Actors.Become<object>(new ConnectedCommandBehavior(ctx, connRef));
					}
					// Messages of other types are ignored in this state and cause no change of
					// state.
					return Akkling.Actors.ActorEffect<object>.Ignore;
				}
			}

			/// <summary>
			/// Debug-level sink of the command-connection chain, which formats a connection
			/// reference.
			/// </summary>
			[Serializable]
			internal sealed class CommandDebugLogger : FSharpFunc<string, Microsoft.FSharp.Core.Unit>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal CommandDebugLogger(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(string msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, msg);
					return null;
				}
			}

			/// <summary>
			/// Renders the command-connection format for one connection reference and passes the
			/// string to the debug logger.
			/// </summary>
			[Serializable]
			internal sealed class CommandConnectionFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>>
			{
				public FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;

				internal CommandConnectionFormatter(FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
				{
					this.continuation = continuation;
				}

				public override FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
				{
					return PrintfModule.PrintFormatToStringThen(continuation, format);
				}
			}

			/// <summary>
			/// Forwards the connection reference to the rendering function; the log entry is
			/// written on Invoke.
			/// </summary>
			[Serializable]
			internal sealed class CommandConnectionPrinter : FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> clo2;

				internal CommandConnectionPrinter(FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> clo2)
				{
					this.clo2 = clo2;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(Akkling.ActorRefs.IActorRef<Common.CommandMsg> arg20)
				{
					return clo2.Invoke(arg20);
				}
			}

			/// <summary>
			/// Entry of the command-connection chain: it applies the typed format and wraps the
			/// result in a CommandConnectionPrinter.
			/// </summary>
			[Serializable]
			internal sealed class CommandConnectionPrintf : FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> clo1;

				internal CommandConnectionPrintf(FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> clo1)
				{
					this.clo1 = clo1;
				}

				public override FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>> arg10)
				{
					FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> res = clo1.Invoke(arg10);
					return new CommandConnectionPrinter(res);
				}
			}

			/// <summary>
			/// Idle handler bound to connRef; like ConnectedCommandBehavior it forwards each
			/// message to waitingForCommand, so building it with a different reference moves the
			/// queue to that connection.
			/// </summary>
			[Serializable]
			internal sealed class ReconnectedCommandBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				internal ReconnectedCommandBehavior(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef)
				{
					this.ctx = ctx;
					this.connRef = connRef;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForCommand(ctx, connRef, msg);
				}
			}

			/// <summary>
			/// Handler for the state after cmd has gone out on connRef: every message goes to
			/// waitingForResults, which passes both values in the restart state.
			/// </summary>
			[Serializable]
			internal sealed class SentCommandBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				public Common.CommandMsg cmd;

				internal SentCommandBehavior(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef, Common.CommandMsg cmd)
				{
					this.ctx = ctx;
					this.connRef = connRef;
					this.cmd = cmd;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForResults(ctx, connRef, cmd, msg);
				}
			}

			/// <summary>
			/// Error-level sink of the command-results chain.
			/// </summary>
			[Serializable]
			internal sealed class CommandErrorLogger : FSharpFunc<string, Microsoft.FSharp.Core.Unit>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal CommandErrorLogger(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(string msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, msg);
					return null;
				}
			}

			/// <summary>
			/// Renders the command-results format for one CmdRawResults and passes the string to
			/// the error logger.
			/// </summary>
			[Serializable]
			internal sealed class CommandResultsFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>>
			{
				public FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;

				internal CommandResultsFormatter(FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
				{
					this.continuation = continuation;
				}

				public override FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
				{
					return PrintfModule.PrintFormatToStringThen(continuation, format);
				}
			}

			/// <summary>
			/// Forwards the raw results to the rendering function; the log entry is written on
			/// Invoke.
			/// </summary>
			[Serializable]
			internal sealed class CommandResultsPrinter : FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> clo2;

				internal CommandResultsPrinter(FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> clo2)
				{
					this.clo2 = clo2;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(Common.CmdRawResults arg20)
				{
					return clo2.Invoke(arg20);
				}
			}

			/// <summary>
			/// Entry of the command-results chain: it applies the typed format and wraps the result
			/// in a CommandResultsPrinter.
			/// </summary>
			[Serializable]
			internal sealed class CommandResultsPrintf : FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CmdRawResults>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>> clo1;

				internal CommandResultsPrintf(FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>> clo1)
				{
					this.clo1 = clo1;
				}

				public override FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CmdRawResults> arg10)
				{
					FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit> res = clo1.Invoke(arg10);
					return new CommandResultsPrinter(res);
				}
			}

			[Serializable]
			internal sealed partial class WaitingForCommandHandler : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				/// <summary>
				/// Context used for logging and behavior changes while idle.
				/// </summary>
				public Akkling.Actors.Actor<object> ctx;

				/// <summary>
				/// Connection the next command goes to; it is the same reference that
				/// waitingForCommand passes in the restart state.
				/// </summary>
				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				/// <summary>
				/// Logger named after the actor's path, looked up in waitingForCommand for each
				/// message.
				/// </summary>
				public NLog.Logger traceLog;

				internal WaitingForCommandHandler(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef, NLog.Logger traceLog)
				{
					this.ctx = ctx;
					this.connRef = connRef;
					this.traceLog = traceLog;
				}
			}

			/// <summary>
			/// Debug-level sink of the results-connection chain, which formats a connection
			/// reference.
			/// </summary>
			[Serializable]
			internal sealed class ResultsDebugLogger : FSharpFunc<string, Microsoft.FSharp.Core.Unit>
			{
				public Akkling.Actors.Actor<object> ctx;

				internal ResultsDebugLogger(Akkling.Actors.Actor<object> ctx)
				{
					this.ctx = ctx;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(string msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, msg);
					return null;
				}
			}

			/// <summary>
			/// Renders the results-connection format for one connection reference and passes the
			/// string to the debug logger.
			/// </summary>
			[Serializable]
			internal sealed class ResultsConnectionFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>>
			{
				public FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;

				internal ResultsConnectionFormatter(FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
				{
					this.continuation = continuation;
				}

				public override FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
				{
					return PrintfModule.PrintFormatToStringThen(continuation, format);
				}
			}

			/// <summary>
			/// Forwards the connection reference to the rendering function; the log entry is
			/// written on Invoke.
			/// </summary>
			[Serializable]
			internal sealed class ResultsConnectionPrinter : FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> clo2;

				internal ResultsConnectionPrinter(FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> clo2)
				{
					this.clo2 = clo2;
				}

				public override Microsoft.FSharp.Core.Unit Invoke(Akkling.ActorRefs.IActorRef<Common.CommandMsg> arg20)
				{
					return clo2.Invoke(arg20);
				}
			}

			/// <summary>
			/// Entry of the results-connection chain: it applies the typed format and wraps the
			/// result in a ResultsConnectionPrinter.
			/// </summary>
			[Serializable]
			internal sealed class ResultsConnectionPrintf : FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>>
			{
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> clo1;

				internal ResultsConnectionPrintf(FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> clo1)
				{
					this.clo1 = clo1;
				}

				public override FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> Invoke(PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>> arg10)
				{
					FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit> res = clo1.Invoke(arg10);
					return new ResultsConnectionPrinter(res);
				}
			}

			/// <summary>
			/// Keeps waiting for results of the same cmd, but on newConnRef. Its constructor takes
			/// the command before the connection, the reverse of waitingForResults, so arguments
			/// must be passed in that order.
			/// </summary>
			[Serializable]
			internal sealed class ReconnectedResultsBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				public Common.CommandMsg cmd;

				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> newConnRef;

				internal ReconnectedResultsBehavior(Akkling.Actors.Actor<object> ctx, Common.CommandMsg cmd, Akkling.ActorRefs.IActorRef<Common.CommandMsg> newConnRef)
				{
					this.ctx = ctx;
					this.cmd = cmd;
					this.newConnRef = newConnRef;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForResults(ctx, newConnRef, cmd, msg);
				}
			}

			/// <summary>
			/// Goes back to idling on the same connection with no command in flight; on the next
			/// message the restart state becomes WaitingForCommand(connRef).
			/// </summary>
			[Serializable]
			internal sealed class CompletedCommandBehavior : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				public Akkling.Actors.Actor<object> ctx;

				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				internal CompletedCommandBehavior(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef)
				{
					this.ctx = ctx;
					this.connRef = connRef;
				}

				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					return Internal.waitingForCommand(ctx, connRef, msg);
				}
			}

			[Serializable]
			internal sealed partial class WaitingForResultsHandler : FSharpFunc<object, Akkling.Actors.Effect<object>>
			{
				/// <summary>
				/// Context used for logging and behavior changes while results are due.
				/// </summary>
				public Akkling.Actors.Actor<object> ctx;

				/// <summary>
				/// Connection cmd was sent on; it is stored with cmd in the restart state.
				/// </summary>
				public Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef;

				/// <summary>
				/// Command whose results are due; parseCommandResultNew takes its name for the
				/// CommandResult.
				/// </summary>
				public Common.CommandMsg cmd;

				/// <summary>
				/// Logger named after the actor's path, looked up in waitingForResults for each
				/// message.
				/// </summary>
				public NLog.Logger traceLog;

				internal WaitingForResultsHandler(Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<Common.CommandMsg> connRef, Common.CommandMsg cmd, NLog.Logger traceLog)
				{
					this.ctx = ctx;
					this.connRef = connRef;
					this.cmd = cmd;
					this.traceLog = traceLog;
				}
			}
		}
	}
}
