using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.Control
{
	/// <summary>
	/// The handlers of the queue's connected states, written from their callers: one command is
	/// sent at a time, later ones are stashed until its result comes back.
	/// </summary>
	public static partial class CommandQueue
	{
		internal static partial class Internal
		{
			internal sealed partial class RestartStateUpdater<TState>
			{
				/// <summary>
				/// Logs the crash; the queue goes on from the state it was in.
				/// </summary>
				public override TState Invoke(TState state, Exception exn, object msg)
				{
					Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, $"Command queue crashed on {msg}: {exn}");
					return state;
				}
			}

			internal sealed partial class WaitingForCommandHandler
			{
				/// <summary>
				/// A command goes out on the connection and the queue waits for its result; a new
				/// connection replaces the old one.
				/// </summary>
				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					if (msg is Common.CmdQueueMsg.Cmd cmd)
					{
						traceLog.Trace($"Sending command: {cmd.item.command}");
						connRef.Tell(cmd.item, ctx.Self.Underlying);
						return new Akkling.Actors.Become<object>(new SentCommandBehavior(ctx, connRef, cmd.item));
					}
					if (msg is Common.CmdQueueMsg.NewConnection newConnection)
					{
						FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> formatter = new CommandConnectionFormatter(new CommandDebugLogger(ctx));
						new CommandConnectionPrintf(formatter).Invoke(new PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>>("Got new connection: %A")).Invoke(newConnection.item);
						return new Akkling.Actors.Become<object>(new ReconnectedCommandBehavior(ctx, newConnection.item));
					}
					if (msg is Common.CmdQueueMsg.Results results)
					{
						FSharpFunc<PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>> formatter = new CommandResultsFormatter(new CommandErrorLogger(ctx));
						new CommandResultsPrintf(formatter).Invoke(new PrintfFormat<FSharpFunc<Common.CmdRawResults, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Common.CmdRawResults>("Got results with no command sent: %A")).Invoke(results.item);
					}
					return Akkling.Actors.ActorEffect<object>.Ignore;
				}
			}

			internal sealed partial class WaitingForResultsHandler
			{
				/// <summary>
				/// The result goes to the command's receiver and the next command may go out; commands
				/// arriving meanwhile wait in the stash.
				/// </summary>
				public override Akkling.Actors.Effect<object> Invoke(object msg)
				{
					if (msg is Common.CmdQueueMsg.Results results)
					{
						Common.CommandResult result = parseCommandResultNew(ctx, cmd, results.item);
						traceLog.Trace($"Got result: {result}");
						cmd.resultsReceiver.Tell(result, ctx.Self.Underlying);
						ctx.UnstashAll();
						return new Akkling.Actors.Become<object>(new CompletedCommandBehavior(ctx, connRef));
					}
					if (msg is Common.CmdQueueMsg.Cmd)
					{
						ctx.Stash();
						return Akkling.Actors.ActorEffect<object>.Ignore;
					}
					if (msg is Common.CmdQueueMsg.NewConnection newConnection)
					{
						FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>> formatter = new ResultsConnectionFormatter(new ResultsDebugLogger(ctx));
						new ResultsConnectionPrintf(formatter).Invoke(new PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Common.CommandMsg>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Akkling.ActorRefs.IActorRef<Common.CommandMsg>>("Got new connection while waiting for results: %A")).Invoke(newConnection.item);
						// The old connection can't answer any more, so the command goes out again.
						newConnection.item.Tell(cmd, ctx.Self.Underlying);
						return new Akkling.Actors.Become<object>(new ReconnectedResultsBehavior(ctx, cmd, newConnection.item));
					}
					return Akkling.Actors.ActorEffect<object>.Ignore;
				}
			}
		}
	}
}
