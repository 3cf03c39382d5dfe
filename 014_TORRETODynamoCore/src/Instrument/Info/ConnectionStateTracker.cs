/*
 * Aggregates per-end-point stream connection states into one connection state for a single
 * receiver, inside an Akka actor built with Akkling. start spawns the actor, and TrackerActor logs
 * the end-point map and hands SimplePersist.start an initial behavior, a recover behavior and a
 * predicate that picks out avn messages. InitialBehavior seeds the set of daemon types still
 * connecting from the map's values and tells the receiver Connecting. From then on behavior wraps
 * MessageHandler in SimplePersist.watchForRestart. Each handled message yields a new immutable
 * set, captured by a fresh behavior through Become, so the set lives only in that chain of
 * behaviors and never in a mutable field. The many small function objects format printf-style
 * messages and pass the text to the actor's logger at a fixed level.
 */
using System;
using System.Linq;
using System.Diagnostics;
using Akka.Actor;
using Akka.Event;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Daemon.Streaming.ConnectionState;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.SimplePersist;
using Unit = Microsoft.FSharp.Core.Unit;

namespace TORRETO.DynamoCore.Instrument.Info;

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
internal static partial class ConnectionStateTracker
{
	[Serializable]
	internal sealed partial class MessageHandler : FSharpFunc<object, Effect<object>>
	{
		/// <summary>
		/// Maps each known end point to its daemon type. It is looked up on every message and never
		/// changed, so an end point missing here stays unknown for the actor's whole life.
		/// </summary>
		public FSharpMap<EndPoint, DaemonType> endPoints;

		/// <summary>
		/// Receiver of the aggregated state. Every Tell in this class passes the tracker's own
		/// untyped ref as sender.
		/// </summary>
		public IActorRef<Types.ConnectionState> recv;

		/// <summary>
		/// Actor context supplying the logger and Self for this message.
		/// </summary>
		public Actor<object> ctx;

		/// <summary>
		/// Daemon types still connecting before this message. It is a set, so several end points
		/// with the same daemon type share one entry.
		/// </summary>
		public FSharpSet<DaemonType> connecting;

		/// <summary>
		/// Only captures its arguments; all the work happens in Invoke.
		/// </summary>
		[DebuggerNonUserCode]
		internal MessageHandler(FSharpMap<EndPoint, DaemonType> endPoints, IActorRef<Types.ConnectionState> recv, Actor<object> ctx, FSharpSet<DaemonType> connecting)
		{
			this.endPoints = endPoints;
			this.recv = recv;
			this.ctx = ctx;
			this.connecting = connecting;
		}

		/// <summary>
		/// A stream's connection state (written from its callers): the daemon of the end point
		/// leaves or joins the set of daemons still connecting. When the last one connects the
		/// receiver is told Connected; when one drops after a failed or timed-out attempt it is
		/// told ConnectionTimeout, after a first try Connecting.
		/// </summary>
		public override Effect<object> Invoke(object msg)
		{
			// A message that is not an avn yields Unhandled, which leaves the current behavior and
			// the connecting set as they are.
			TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn state = msg as TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn;
			if (state == null)
			{
				return ActorEffect<object>.Unhandled;
			}
			// Connected carries the end point as its single item. Any other avn is read as
			// Connecting, whose first item is the end point and whose second is the last
			// connection result.
			EndPoint endPoint = state is avn.Connected connected ? connected.item : ((avn.Connecting)state).item1;
			// TryFind gives a null option when the end point is not in the map, which the next
			// check relies on.
			FSharpOption<DaemonType> daemon = endPoints.TryFind(endPoint);
			if (daemon == null)
			{
				LoggingExtensions.Log(ctx.Log.Value, LogLevel.WarningLevel, $"Connection state of an unknown end point {endPoint.hostname}:{endPoint.port}");
				// Ignore keeps the current behavior, so a report from an unknown end point leaves
				// the connecting set and the receiver untouched.
				return ActorEffect<object>.Ignore;
			}
			FSharpSet<DaemonType> newConnecting;
			if (state.IsConnected)
			{
				LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, $"Daemon {daemon.Value} connected");
				// Removing a daemon type that is not in the set returns an equal set, so a
				// Connected from a daemon already counted as connected changes nothing.
				newConnecting = connecting.Remove(daemon.Value);
				// The receiver hears Connected only on the step from non-empty to empty. Example:
				// with {A, B}, Connected for A leaves {B} and says nothing; Connected for B leaves
				// {} and tells Connected; a repeated Connected for B finds the old set already
				// empty and stays silent. Because the set holds daemon types, one Connected
				// removes the type even if another end point of that type has not reported yet.
				if (newConnecting.IsEmpty && !connecting.IsEmpty)
				{
					recv.Tell(Types.ConnectionState.Connected, ctx.Self.Underlying);
				}
			}
			else
			{
				// item2 is the result of the previous attempt, carried by the Connecting message.
				LastConnectionResult last = ((avn.Connecting)state).item2;
				LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, $"Daemon {daemon.Value} connecting ({last})");
				// Adding a type already present is a no-op for the set, but the Tell below still
				// runs on every Connecting message, so repeated reports reach the receiver each
				// time.
				newConnecting = connecting.Add(daemon.Value);
				// A first try maps to Connecting and any other result to ConnectionTimeout. This
				// is sent whatever the other daemons are doing, so the receiver can move from
				// Connected back to either state.
				recv.Tell(last.IsFirstTry ? Types.ConnectionState.Connecting : Types.ConnectionState.ConnectionTimeout, ctx.Self.Underlying);
			}
			// The new set is carried forward by becoming a fresh behavior built through behavior,
			// which keeps the watchForRestart wrapper around the next message as well.
			return new Become<object>(behavior(endPoints, recv, ctx, newConnecting));
		}
	}

	/// <summary>
	/// Per-message behavior: it sends each message through SimplePersist.watchForRestart, together
	/// with the current set, KeepStateOnRestart and a MessageHandler built from the same four
	/// values.
	/// </summary>
	[Serializable]
	internal sealed class TrackingBehavior : FSharpFunc<object, Effect<object>>
	{
		public FSharpMap<EndPoint, DaemonType> endPoints;

		public IActorRef<Types.ConnectionState> recv;

		public Actor<object> ctx;

		/// <summary>
		/// Current connecting set, passed both to watchForRestart and to the MessageHandler.
		/// </summary>
		public FSharpSet<DaemonType> connecting;

		[DebuggerNonUserCode]
		internal TrackingBehavior(FSharpMap<EndPoint, DaemonType> endPoints, IActorRef<Types.ConnectionState> recv, Actor<object> ctx, FSharpSet<DaemonType> connecting)
		{
			this.endPoints = endPoints;
			this.recv = recv;
			this.ctx = ctx;
			this.connecting = connecting;
		}

		public override Effect<object> Invoke(object msg)
		{
			// A new MessageHandler is built for each message. It holds nothing beyond these
			// captured values, so building it anew loses no state.
			return TORRETO.AkkaUtilities.SimplePersist.watchForRestart<FSharpSet<DaemonType>, FSharpSet<DaemonType>>(ctx, connecting, ConnectionStateTracker.KeepStateOnRestart.Instance, msg, new MessageHandler(endPoints, recv, ctx, connecting));
		}
	}

	/// <summary>
	/// Sink at the end of the start-up printf chain; it logs the formatted text at Info level.
	/// </summary>
	[Serializable]
	internal sealed class StartingLog : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal StartingLog(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.InfoLevel, msg);
			// F# unit is represented as null, so returning null is returning unit.
			return null;
		}
	}

	/// <summary>
	/// First stage of the start-up printf chain. Given a format, PrintFormatToStringThen returns a
	/// function that renders the string once it receives the map argument and passes the text to
	/// continuation.
	/// </summary>
	[Serializable]
	internal sealed class StartingFormat : FSharpFunc<PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal StartingFormat(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit> format)
		{
			// continuation receives the finished string; here it is the logging sink.
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the map argument to the function produced by StartingFormat, which completes the
	/// print.
	/// </summary>
	[Serializable]
	internal sealed class StartingArgument : FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit> clo2;

		[DebuggerNonUserCode]
		internal StartingArgument(FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(FSharpMap<EndPoint, DaemonType> arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Takes a format whose last type parameter records the map argument, feeds it to clo1 and
	/// wraps the result in StartingArgument. TrackerActor applies it to the format and the map in
	/// one InvokeFast call.
	/// </summary>
	[Serializable]
	internal sealed class StartingPrinter : FSharpFunc<PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit, FSharpMap<EndPoint, DaemonType>>, FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>> clo1;

		[DebuggerNonUserCode]
		internal StartingPrinter(FSharpFunc<PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit, FSharpMap<EndPoint, DaemonType>> arg10)
		{
			FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit> next = clo1.Invoke(arg10);
			return new StartingArgument(next);
		}
	}

	/// <summary>
	/// Restart callback for watchForRestart. It ignores the exception and the message and returns
	/// the set it was given, so the connecting set in effect before the failure is the one handed
	/// back.
	/// </summary>
	[Serializable]
	internal sealed class KeepStateOnRestart : OptimizedClosures.FSharpFunc<FSharpSet<DaemonType>, Exception, object, FSharpSet<DaemonType>>
	{
		/// <summary>
		/// One instance serves every call because the type has no fields.
		/// </summary>
		internal static readonly KeepStateOnRestart Instance = new KeepStateOnRestart();

		[DebuggerNonUserCode]
		internal KeepStateOnRestart()
		{
		}

		public override FSharpSet<DaemonType> Invoke(FSharpSet<DaemonType> s, Exception exn, object msg)
		{
			return s;
		}
	}

	/// <summary>
	/// Debug-level sink for a printf chain over an end point and a LastConnectionResult, made up of
	/// ResultFormat, ResultPrinter, ResultFirstArgument and ResultSecondArgument.
	/// </summary>
	[Serializable]
	internal sealed class ResultLog : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal ResultLog(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Turns a two-argument format into a curried function over the end point and then the result.
	/// The finished text goes to continuation.
	/// </summary>
	[Serializable]
	internal sealed class ResultFormat : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>, Unit, string, Unit>, FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal ResultFormat(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>> Invoke(PrintfFormat<FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>>(continuation, format);
		}
	}

	/// <summary>
	/// Last link of the result chain. It applies the LastConnectionResult, which completes the
	/// print.
	/// </summary>
	[Serializable]
	internal sealed class ResultSecondArgument : FSharpFunc<LastConnectionResult, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<LastConnectionResult, Unit> clo3;

		[DebuggerNonUserCode]
		internal ResultSecondArgument(FSharpFunc<LastConnectionResult, Unit> clo3)
		{
			this.clo3 = clo3;
		}

		public override Unit Invoke(LastConnectionResult arg30)
		{
			return clo3.Invoke(arg30);
		}
	}

	/// <summary>
	/// Applies the end point, then wraps the remaining one-argument function so the result can be
	/// supplied next.
	/// </summary>
	[Serializable]
	internal sealed class ResultFirstArgument : FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>> clo2;

		[DebuggerNonUserCode]
		internal ResultFirstArgument(FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>> clo2)
		{
			this.clo2 = clo2;
		}

		public override FSharpFunc<LastConnectionResult, Unit> Invoke(EndPoint arg20)
		{
			FSharpFunc<LastConnectionResult, Unit> next = clo2.Invoke(arg20);
			return new ResultSecondArgument(next);
		}
	}

	/// <summary>
	/// Entry of the result chain. Its format records the two arguments as a tuple type, but the
	/// returned function still takes them one at a time.
	/// </summary>
	[Serializable]
	internal sealed class ResultPrinter : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>, Unit, string, Unit, Tuple<EndPoint, LastConnectionResult>>, FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>, Unit, string, Unit>, FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>> clo1;

		[DebuggerNonUserCode]
		internal ResultPrinter(FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>, Unit, string, Unit>, FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>> Invoke(PrintfFormat<FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>>, Unit, string, Unit, Tuple<EndPoint, LastConnectionResult>> arg10)
		{
			FSharpFunc<EndPoint, FSharpFunc<LastConnectionResult, Unit>> next = clo1.Invoke(arg10);
			return new ResultFirstArgument(next);
		}
	}

	/// <summary>
	/// Debug-level sink for a printf chain over one DaemonType. The B, C and D groups below repeat
	/// the same four-part shape.
	/// </summary>
	[Serializable]
	internal sealed class DaemonLogA : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal DaemonLogA(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument DaemonType format and hands the text to continuation.
	/// </summary>
	[Serializable]
	internal sealed class DaemonFormatA : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal DaemonFormatA(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<DaemonType, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the daemon argument to the function built by DaemonFormatA.
	/// </summary>
	[Serializable]
	internal sealed class DaemonArgumentA : FSharpFunc<DaemonType, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<DaemonType, Unit> clo2;

		[DebuggerNonUserCode]
		internal DaemonArgumentA(FSharpFunc<DaemonType, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(DaemonType arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the resulting function in DaemonArgumentA.
	/// </summary>
	[Serializable]
	internal sealed class DaemonPrinterA : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1;

		[DebuggerNonUserCode]
		internal DaemonPrinterA(FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType> arg10)
		{
			FSharpFunc<DaemonType, Unit> next = clo1.Invoke(arg10);
			return new DaemonArgumentA(next);
		}
	}

	/// <summary>
	/// Debug-level sink with the same behavior as DaemonLogA.
	/// </summary>
	[Serializable]
	internal sealed class DaemonLogB : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal DaemonLogB(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument DaemonType format into continuation, as DaemonFormatA does.
	/// </summary>
	[Serializable]
	internal sealed class DaemonFormatB : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal DaemonFormatB(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<DaemonType, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the daemon argument to the function built by DaemonFormatB.
	/// </summary>
	[Serializable]
	internal sealed class DaemonArgumentB : FSharpFunc<DaemonType, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<DaemonType, Unit> clo2;

		[DebuggerNonUserCode]
		internal DaemonArgumentB(FSharpFunc<DaemonType, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(DaemonType arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in DaemonArgumentB.
	/// </summary>
	[Serializable]
	internal sealed class DaemonPrinterB : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1;

		[DebuggerNonUserCode]
		internal DaemonPrinterB(FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType> arg10)
		{
			FSharpFunc<DaemonType, Unit> next = clo1.Invoke(arg10);
			return new DaemonArgumentB(next);
		}
	}

	/// <summary>
	/// Logs at Error level, unlike the Debug-level sinks, at the end of a printf chain over one end
	/// point.
	/// </summary>
	[Serializable]
	internal sealed class EndPointLogA : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal EndPointLogA(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument end-point format and hands the text to continuation.
	/// </summary>
	[Serializable]
	internal sealed class EndPointFormatA : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal EndPointFormatA(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<EndPoint, Unit> Invoke(PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<EndPoint, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the end point to the function built by EndPointFormatA.
	/// </summary>
	[Serializable]
	internal sealed class EndPointArgumentA : FSharpFunc<EndPoint, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<EndPoint, Unit> clo2;

		[DebuggerNonUserCode]
		internal EndPointArgumentA(FSharpFunc<EndPoint, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(EndPoint arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in EndPointArgumentA.
	/// </summary>
	[Serializable]
	internal sealed class EndPointPrinterA : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit, EndPoint>, FSharpFunc<EndPoint, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>> clo1;

		[DebuggerNonUserCode]
		internal EndPointPrinterA(FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<EndPoint, Unit> Invoke(PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit, EndPoint> arg10)
		{
			FSharpFunc<EndPoint, Unit> next = clo1.Invoke(arg10);
			return new EndPointArgumentA(next);
		}
	}

	/// <summary>
	/// Debug-level counterpart of EndPointLogA, for a chain of the same shape.
	/// </summary>
	[Serializable]
	internal sealed class EndPointLogB : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal EndPointLogB(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument end-point format into continuation.
	/// </summary>
	[Serializable]
	internal sealed class EndPointFormatB : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal EndPointFormatB(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<EndPoint, Unit> Invoke(PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<EndPoint, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the end point to the function built by EndPointFormatB.
	/// </summary>
	[Serializable]
	internal sealed class EndPointArgumentB : FSharpFunc<EndPoint, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<EndPoint, Unit> clo2;

		[DebuggerNonUserCode]
		internal EndPointArgumentB(FSharpFunc<EndPoint, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(EndPoint arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in EndPointArgumentB.
	/// </summary>
	[Serializable]
	internal sealed class EndPointPrinterB : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit, EndPoint>, FSharpFunc<EndPoint, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>> clo1;

		[DebuggerNonUserCode]
		internal EndPointPrinterB(FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<EndPoint, Unit> Invoke(PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit, EndPoint> arg10)
		{
			FSharpFunc<EndPoint, Unit> next = clo1.Invoke(arg10);
			return new EndPointArgumentB(next);
		}
	}

	/// <summary>
	/// Debug-level sink for another single-DaemonType printf chain.
	/// </summary>
	[Serializable]
	internal sealed class DaemonLogC : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal DaemonLogC(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument DaemonType format into continuation.
	/// </summary>
	[Serializable]
	internal sealed class DaemonFormatC : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal DaemonFormatC(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<DaemonType, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the daemon argument to the function built by DaemonFormatC.
	/// </summary>
	[Serializable]
	internal sealed class DaemonArgumentC : FSharpFunc<DaemonType, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<DaemonType, Unit> clo2;

		[DebuggerNonUserCode]
		internal DaemonArgumentC(FSharpFunc<DaemonType, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(DaemonType arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in DaemonArgumentC.
	/// </summary>
	[Serializable]
	internal sealed class DaemonPrinterC : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1;

		[DebuggerNonUserCode]
		internal DaemonPrinterC(FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType> arg10)
		{
			FSharpFunc<DaemonType, Unit> next = clo1.Invoke(arg10);
			return new DaemonArgumentC(next);
		}
	}

	/// <summary>
	/// Debug-level sink for the fourth single-DaemonType printf chain.
	/// </summary>
	[Serializable]
	internal sealed class DaemonLogD : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal DaemonLogD(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument DaemonType format into continuation.
	/// </summary>
	[Serializable]
	internal sealed class DaemonFormatD : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal DaemonFormatD(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<DaemonType, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the daemon argument to the function built by DaemonFormatD.
	/// </summary>
	[Serializable]
	internal sealed class DaemonArgumentD : FSharpFunc<DaemonType, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<DaemonType, Unit> clo2;

		[DebuggerNonUserCode]
		internal DaemonArgumentD(FSharpFunc<DaemonType, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(DaemonType arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in DaemonArgumentD.
	/// </summary>
	[Serializable]
	internal sealed class DaemonPrinterD : FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType>, FSharpFunc<DaemonType, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1;

		[DebuggerNonUserCode]
		internal DaemonPrinterD(FSharpFunc<PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit>, FSharpFunc<DaemonType, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<DaemonType, Unit> Invoke(PrintfFormat<FSharpFunc<DaemonType, Unit>, Unit, string, Unit, DaemonType> arg10)
		{
			FSharpFunc<DaemonType, Unit> next = clo1.Invoke(arg10);
			return new DaemonArgumentD(next);
		}
	}

	/// <summary>
	/// Error-level sink for a third end-point printf chain, matching EndPointLogA.
	/// </summary>
	[Serializable]
	internal sealed class EndPointLogC : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal EndPointLogC(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument end-point format into continuation.
	/// </summary>
	[Serializable]
	internal sealed class EndPointFormatC : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal EndPointFormatC(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<EndPoint, Unit> Invoke(PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<EndPoint, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the end point to the function built by EndPointFormatC.
	/// </summary>
	[Serializable]
	internal sealed class EndPointArgumentC : FSharpFunc<EndPoint, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<EndPoint, Unit> clo2;

		[DebuggerNonUserCode]
		internal EndPointArgumentC(FSharpFunc<EndPoint, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(EndPoint arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in EndPointArgumentC.
	/// </summary>
	[Serializable]
	internal sealed class EndPointPrinterC : FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit, EndPoint>, FSharpFunc<EndPoint, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>> clo1;

		[DebuggerNonUserCode]
		internal EndPointPrinterC(FSharpFunc<PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit>, FSharpFunc<EndPoint, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<EndPoint, Unit> Invoke(PrintfFormat<FSharpFunc<EndPoint, Unit>, Unit, string, Unit, EndPoint> arg10)
		{
			FSharpFunc<EndPoint, Unit> next = clo1.Invoke(arg10);
			return new EndPointArgumentC(next);
		}
	}

	/// <summary>
	/// Projects an (end point, daemon type) pair to its daemon type, the same projection
	/// InitialBehavior writes inline with Select.
	/// </summary>
	[Serializable]
	internal sealed class SelectDaemonType : FSharpFunc<Tuple<EndPoint, DaemonType>, DaemonType>
	{
		/// <summary>
		/// One shared instance, since the type has no fields.
		/// </summary>
		internal static readonly SelectDaemonType Instance = new SelectDaemonType();

		[DebuggerNonUserCode]
		internal SelectDaemonType()
		{
		}

		public override DaemonType Invoke(Tuple<EndPoint, DaemonType> tupledArg)
		{
			return tupledArg.Item2;
		}
	}

	/// <summary>
	/// Debug-level sink for a printf chain whose single argument is the whole connecting set.
	/// </summary>
	[Serializable]
	internal sealed class ConnectingLog : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal ConnectingLog(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument set format and hands the text to continuation.
	/// </summary>
	[Serializable]
	internal sealed class ConnectingFormat : FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpSet<DaemonType>, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal ConnectingFormat(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<FSharpSet<DaemonType>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<FSharpSet<DaemonType>, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the set to the function built by ConnectingFormat.
	/// </summary>
	[Serializable]
	internal sealed class ConnectingArgument : FSharpFunc<FSharpSet<DaemonType>, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<FSharpSet<DaemonType>, Unit> clo2;

		[DebuggerNonUserCode]
		internal ConnectingArgument(FSharpFunc<FSharpSet<DaemonType>, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(FSharpSet<DaemonType> arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in ConnectingArgument.
	/// </summary>
	[Serializable]
	internal sealed class ConnectingPrinter : FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit, FSharpSet<DaemonType>>, FSharpFunc<FSharpSet<DaemonType>, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpSet<DaemonType>, Unit>> clo1;

		[DebuggerNonUserCode]
		internal ConnectingPrinter(FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpSet<DaemonType>, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<FSharpSet<DaemonType>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit, FSharpSet<DaemonType>> arg10)
		{
			FSharpFunc<FSharpSet<DaemonType>, Unit> next = clo1.Invoke(arg10);
			return new ConnectingArgument(next);
		}
	}

	[Serializable]
	internal sealed partial class InitialBehavior : FSharpFunc<Unit, Effect<object>>
	{
		/// <summary>
		/// End points whose daemon types make up the first connecting set.
		/// </summary>
		public FSharpMap<EndPoint, DaemonType> endPoints;

		public IActorRef<Types.ConnectionState> recv;

		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal InitialBehavior(FSharpMap<EndPoint, DaemonType> endPoints, IActorRef<Types.ConnectionState> recv, Actor<object> ctx)
		{
			this.endPoints = endPoints;
			this.recv = recv;
			this.ctx = ctx;
		}

		/// <summary>At the start every daemon of the end points is still connecting.</summary>
		public override Effect<object> Invoke(Unit _)
		{
			// Map entries are projected to their daemon types and collected into a set, so
			// duplicate types collapse. Example: end points p1→A, p2→A and p3→B give {A, B}. An
			// empty map gives an empty set, and every later message then names an unknown end
			// point, so Connected is never sent.
			FSharpSet<DaemonType> connecting = SetModule.OfSeq(MapModule.ToSeq(endPoints).Select(entry => entry.Item2));
			// The set is rendered through its ToString at Info level.
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.InfoLevel, $"Connecting: {connecting}");
			// The receiver hears Connecting once at start, before any stream has reported.
			recv.Tell(Types.ConnectionState.Connecting, ctx.Self.Underlying);
			// Switches to the tracking behavior seeded with the full set.
			return new Become<object>(behavior(endPoints, recv, ctx, connecting));
		}
	}

	/// <summary>
	/// Debug-level sink for the recovery message logged by RecoverBehavior.
	/// </summary>
	[Serializable]
	internal sealed class RestartLog : FSharpFunc<string, Unit>
	{
		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal RestartLog(Actor<object> ctx)
		{
			this.ctx = ctx;
		}

		public override Unit Invoke(string msg)
		{
			LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, msg);
			return null;
		}
	}

	/// <summary>
	/// Renders a one-argument set format into continuation for the recovery log.
	/// </summary>
	[Serializable]
	internal sealed class RestartFormat : FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpSet<DaemonType>, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, Unit> continuation;

		[DebuggerNonUserCode]
		internal RestartFormat(FSharpFunc<string, Unit> continuation)
		{
			this.continuation = continuation;
		}

		public override FSharpFunc<FSharpSet<DaemonType>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit> format)
		{
			return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<FSharpSet<DaemonType>, Unit>>(continuation, format);
		}
	}

	/// <summary>
	/// Forwards the set to the function built by RestartFormat.
	/// </summary>
	[Serializable]
	internal sealed class RestartArgument : FSharpFunc<FSharpSet<DaemonType>, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<FSharpSet<DaemonType>, Unit> clo2;

		[DebuggerNonUserCode]
		internal RestartArgument(FSharpFunc<FSharpSet<DaemonType>, Unit> clo2)
		{
			this.clo2 = clo2;
		}

		public override Unit Invoke(FSharpSet<DaemonType> arg20)
		{
			return clo2.Invoke(arg20);
		}
	}

	/// <summary>
	/// Applies a format to clo1 and wraps the result in RestartArgument.
	/// </summary>
	[Serializable]
	internal sealed class RestartPrinter : FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit, FSharpSet<DaemonType>>, FSharpFunc<FSharpSet<DaemonType>, Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpSet<DaemonType>, Unit>> clo1;

		[DebuggerNonUserCode]
		internal RestartPrinter(FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpSet<DaemonType>, Unit>> clo1)
		{
			this.clo1 = clo1;
		}

		public override FSharpFunc<FSharpSet<DaemonType>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit, FSharpSet<DaemonType>> arg10)
		{
			FSharpFunc<FSharpSet<DaemonType>, Unit> next = clo1.Invoke(arg10);
			return new RestartArgument(next);
		}
	}

	/// <summary>
	/// Behavior started from a given connecting set. It logs that set and resumes tracking from it
	/// instead of rebuilding the set from the map. Unlike InitialBehavior, it sends nothing to the
	/// receiver.
	/// </summary>
	[Serializable]
	internal sealed class RecoverBehavior : FSharpFunc<FSharpSet<DaemonType>, Effect<object>>
	{
		public FSharpMap<EndPoint, DaemonType> endPoints;

		public IActorRef<Types.ConnectionState> recv;

		public Actor<object> ctx;

		[DebuggerNonUserCode]
		internal RecoverBehavior(FSharpMap<EndPoint, DaemonType> endPoints, IActorRef<Types.ConnectionState> recv, Actor<object> ctx)
		{
			this.endPoints = endPoints;
			this.recv = recv;
			this.ctx = ctx;
		}

		/// <summary>
		/// If the given set is empty, later Connected messages stay silent until some daemon
		/// reports Connecting again and makes the set non-empty.
		/// </summary>
		public override Effect<object> Invoke(FSharpSet<DaemonType> connecting)
		{
			// Builds the printf chain whose text goes to the Debug-level RestartLog.
			FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpSet<DaemonType>, Unit>> clo = new RestartFormat(new RestartLog(ctx));
			// %A renders the F# set in structural form, and InvokeFast supplies the format and the
			// set together.
			FSharpFunc<PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit, FSharpSet<DaemonType>>, FSharpSet<DaemonType>>.InvokeFast<Unit>(new RestartPrinter(clo), new PrintfFormat<FSharpFunc<FSharpSet<DaemonType>, Unit>, Unit, string, Unit, FSharpSet<DaemonType>>("Restarting, previous connecting is %A"), connecting);
			// Tracking resumes from the given set, so a daemon that had already connected is not
			// waited for again.
			FSharpFunc<object, Effect<object>> baseBehavior = ConnectionStateTracker.behavior(endPoints, recv, ctx, connecting);
			return new Become<object>(baseBehavior);
		}
	}

	/// <summary>
	/// Predicate handed to SimplePersist.start. It is true for any avn, Connected or Connecting,
	/// and false for everything else, including null, since the as cast yields null for those.
	/// </summary>
	[Serializable]
	internal sealed class IsConnectionStateEvent : FSharpFunc<object, bool>
	{
		internal static readonly IsConnectionStateEvent Instance = new IsConnectionStateEvent();

		[DebuggerNonUserCode]
		internal IsConnectionStateEvent()
		{
		}

		public override bool Invoke(object msg)
		{
			TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn obj = msg as TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn;
			if (obj != null)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Actor body run by FunActor with the actor context. It logs the map at Info level, then hands
	/// control to SimplePersist.start.
	/// </summary>
	[Serializable]
	internal sealed class TrackerActor : FSharpFunc<Actor<object>, Effect<object>>
	{
		public FSharpMap<EndPoint, DaemonType> endPoints;

		public IActorRef<Types.ConnectionState> recv;

		[DebuggerNonUserCode]
		internal TrackerActor(FSharpMap<EndPoint, DaemonType> endPoints, IActorRef<Types.ConnectionState> recv)
		{
			this.endPoints = endPoints;
			this.recv = recv;
		}

		public override Effect<object> Invoke(Actor<object> ctx)
		{
			// Printf chain whose text goes to the Info-level StartingLog.
			FSharpFunc<PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>> clo = new StartingFormat(new StartingLog(ctx));
			FSharpFunc<PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit, FSharpMap<EndPoint, DaemonType>>, FSharpMap<EndPoint, DaemonType>>.InvokeFast<Unit>(new StartingPrinter(clo), new PrintfFormat<FSharpFunc<FSharpMap<EndPoint, DaemonType>, Unit>, Unit, string, Unit, FSharpMap<EndPoint, DaemonType>>("Starting connection state tracking for endpoints %A"), endPoints);
			// InitialBehavior and RecoverBehavior capture the same map, receiver and context, so
			// both start paths lead into the same tracking behavior.
			return TORRETO.AkkaUtilities.SimplePersist.start<FSharpSet<DaemonType>>(ctx, new InitialBehavior(endPoints, recv, ctx), new RecoverBehavior(endPoints, recv, ctx), IsConnectionStateEvent.Instance);
		}
	}

	/// <summary>
	/// Single place that builds the tracking behavior. InitialBehavior, RecoverBehavior and
	/// MessageHandler all go through it, so each message passes through watchForRestart.
	/// </summary>
	internal static FSharpFunc<object, Effect<object>> behavior(FSharpMap<EndPoint, DaemonType> endPoints, IActorRef<Types.ConnectionState> recv, Actor<object> ctx, FSharpSet<DaemonType> connecting)
	{
		return new TrackingBehavior(endPoints, recv, ctx, connecting);
	}

	/// <summary>
	/// Spawns the tracker under parent with the fixed name connection-state-tracking, so one parent
	/// can hold only one tracker at a time, because Akka rejects a duplicate child name. The ref is
	/// retyped so that callers send avn values, while the actor itself still receives object.
	/// </summary>
	[CompilationArgumentCounts(new int[] { 1, 1, 1 })]
	internal static IActorRef<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn> start(IActorRefFactory parent, FSharpMap<EndPoint, DaemonType> endPoints, IActorRef<Types.ConnectionState> recv)
	{
		return Spawn.spawn<object>(parent, "connection-state-tracking", Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(new TrackerActor(endPoints, recv))).Retype<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn>();
	}
}
