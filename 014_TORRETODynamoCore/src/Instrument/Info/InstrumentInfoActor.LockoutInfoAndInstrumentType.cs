/*
 * Holds what an instrument-info actor needs to find and set up an instrument: a client/session
 * lockout record, a factory for daemon control and streaming actors, and a module of WAkka
 * actions. Most actions fetch the logger with getLogger and bind it into a continuation object
 * that does the real work. runActor is the entry point. It connects to the main daemon at the
 * context's end-point port and passes the resulting int-keyed daemon map to AfterDaemonsStarted.
 * The other helpers resolve the instrument definition, read constants, start streams, map slices
 * and start the data and instrument actors.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Akkling;
using Akka.Actor;
using Akka.IO;
using WAkka.Common;
using static WAkka.Common.CommonActions;
using SimpleExtra = WAkka.Simple.SimpleExtra;

namespace TORRETO.DynamoCore.Instrument.Info
{
	public static partial class InstrumentInfoActor
	{
		/// <summary>
		/// Pair of client and session identifiers with value semantics. Equality, hashing and
		/// ordering use only the two strings, so two instances built from the same strings behave
		/// as the same key in a map or set.
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class LockoutInfo : IEquatable<LockoutInfo>, System.Collections.IStructuralEquatable, IComparable<LockoutInfo>, IComparable, System.Collections.IStructuralComparable
		{
			/// <summary>
			/// Backing field for clientId. DaemonActorFactory reads it directly and passes it to
			/// the daemon control actor.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			internal string _clientId;
			
			/// <summary>
			/// Backing field for sessionId. It takes part in equality, hashing and ordering, but
			/// DaemonActorFactory does not use it.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			internal string _sessionId;
			
			/// <summary>
			/// The CompilationMapping index gives the field's position when F# reflection or %A
			/// printing treats the type as a record: clientId is field 0 and sessionId is field 1.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public string clientId
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				get => this._clientId;
			}
			
			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public string sessionId
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				get => this._sessionId;
			}

			/// <summary>
			/// Stores both strings as given and accepts null. Comparison treats a null string as
			/// sorting first, and hashing gives it a value of 0.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LockoutInfo))]
			public LockoutInfo(string clientId, string sessionId)
			{
				this._clientId = clientId;
				this._sessionId = sessionId;
			}
			
			/// <summary>
			/// Uses F#'s structured %+A format, the same rendering F# code gets from sprintf on
			/// this record.
			/// </summary>
			public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<LockoutInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<LockoutInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, LockoutInfo>("%+A")).Invoke(this);
		
			/// <summary>
			/// Orders by clientId first and checks sessionId only when the clientIds match, using
			/// ordinal character-code comparison. For example, ("a","z") sorts before ("b","a")
			/// because "a" &lt; "b" ends the comparison.
			/// </summary>
			public int CompareTo(LockoutInfo obj)
			{
				if (this == null)
					return obj == null ? 0 : -1;
				// A null argument ranks below any instance.
				if (obj == null)
					return 1;
				int num;
				global::System.Collections.IComparer gt = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
				num = string.CompareOrdinal(_clientId, obj._clientId);
				if (num < 0)
					return num;
				if (num > 0)
					return num;
				gt = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
				// Reached only when the clientIds are ordinally equal, so sessionId breaks the
				// tie.
				return string.CompareOrdinal(_sessionId, obj._sessionId);
			}
			
			/// <summary>
			/// The cast throws InvalidCastException for an argument that is not a LockoutInfo. A
			/// null argument casts to null and so yields 1.
			/// </summary>
			public int CompareTo(object obj)
			{
				return this.CompareTo((LockoutInfo)obj);
			}
			
			/// <summary>
			/// Structural comparison used by F# compare. It gives the same ordering as
			/// CompareTo(LockoutInfo) whatever comparer is passed.
			/// </summary>
			public int CompareTo(object obj, global::System.Collections.IComparer comp)
			{
				// The cast comes before the null check: a null obj casts to null and returns 1
				// below, while an object of another type throws here.
				var lockoutInfo = (LockoutInfo)obj;
				if (this == null)
					return obj == null ? 0 : -1;
				if (obj == null)
					return 1;
				int num = string.CompareOrdinal(_clientId, lockoutInfo._clientId);
				if (num < 0)
					return num;
				if (num > 0)
					return num;
				return string.CompareOrdinal(_sessionId, lockoutInfo._sessionId);
			}
		
			/// <summary>
			/// Mixes sessionId's hash first, then clientId's. Each step adds the fixed constant,
			/// the field's hash and a shifted copy of the running value, and a null string
			/// contributes 0. With both strings null, num5 is -1640531527 and the result is
			/// -1640531527 + ((num5 &lt;&lt; 6) + (num5 &gt;&gt; 2)).
			/// </summary>
			public int GetHashCode(global::System.Collections.IEqualityComparer comp)
			{
				if (this == null)
					return 0;
				int num1 = 0;
				int num2 = -1640531527;
				string bfn1 = this._sessionId;
				int num3 = bfn1 == null ? 0 : bfn1.GetHashCode();
				// num1 is 0, so num4 is 0 and num5 is just the constant plus sessionId's hash.
				int num4 = ((num1 << 6) + (num1 >> 2));
				int num5 = num2 + (num3+num4);
				int num6 = -1640531527;
				string bfm1 = this._clientId;
				int num7 = bfm1 == null ? 0 : bfm1.GetHashCode();
				// Shifting the running value before adding clientId's hash makes the result depend
				// on field order, so swapping the two strings normally changes the hash.
				int num8 = ((num5 << 6) + (num5 >> 2));
				int num9 = num6 + (num7+num8);
				return num9;
			}
			
			/// <summary>
			/// Passes F#'s generic equality comparer, so the hash depends only on the two strings
			/// and agrees with Equals.
			/// </summary>
			public sealed override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
			
			/// <summary>
			/// Field-by-field string.Equals, the same rule as Equals(LockoutInfo). Two null
			/// clientIds count as equal.
			/// </summary>
			public bool Equals(LockoutInfo obj, global::System.Collections.IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (string.Equals(_clientId, obj._clientId))
						{
							return string.Equals(_sessionId, obj._sessionId);
						}
						return false;
					}
					return false;
				}
				return !(obj != null);
			}
			
			/// <summary>
			/// Any object that is not a LockoutInfo, including null, gives false.
			/// </summary>
			public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
			{
				LockoutInfo lockoutInfo = this;
				return obj is LockoutInfo lockoutInfo1 && lockoutInfo.Equals(lockoutInfo1, comp);
			}
		
			/// <summary>
			/// Value equality on both strings using ordinal string.Equals. A null argument gives
			/// false.
			/// </summary>
			public bool Equals(LockoutInfo obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (string.Equals(_clientId, obj._clientId))
						{
							return string.Equals(_sessionId, obj._sessionId);
						}
						return false;
					}
					return false;
				}
				return !(obj != null);
			}
			
			/// <summary>
			/// Null and objects that are not LockoutInfo are unequal; otherwise this defers to the
			/// typed Equals.
			/// </summary>
			public sealed override bool Equals(object obj) => obj is LockoutInfo lockoutInfo && Equals(lockoutInfo);
		}

		/// <summary>
		/// F# function value that takes an actor and returns a typed reference to the Akka.IO TCP
		/// manager of that actor's system. DaemonActorFactory passes its shared Instance to
		/// daemonControlImpl.
		/// </summary>
		[Serializable]
		internal sealed class TcpManagerFunc : Microsoft.FSharp.Core.FSharpFunc<Akkling.Actors.Actor<object>, Akkling.ActorRefs.IActorRef<Akka.IO.Tcp.Command>>
		{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal TcpManagerFunc() { }
			
			public override Akkling.ActorRefs.IActorRef<Akka.IO.Tcp.Command> Invoke(Akkling.Actors.Actor<object> context)
			{
				// Tcp.Manager returns the system's TCP manager. Wrapping it in TypedActorRef
				// limits sends to Tcp.Command messages at compile time.
				var tcpRef = Akka.IO.Tcp.Manager(context.System);
				return new Akkling.ActorRefs.TypedActorRef<Akka.IO.Tcp.Command>(tcpRef);
			}
			
			/// <summary>
			/// The class holds no state, so one shared instance serves every caller.
			/// </summary>
			internal static readonly TcpManagerFunc Instance = new TcpManagerFunc();
		}
		
		[global::System.Serializable]
		[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
		[global::System.Runtime.CompilerServices.SpecialName]
		[CompilationMapping(SourceConstructFlags.Closure)]
		internal sealed partial class DaemonActorFactory : Internal.IDaemonActorFactory
		{
			/// <summary>
			/// Must be assigned before DaemonControl runs, because that method reads its clientId.
			/// Neither method uses sessionId.
			/// </summary>
			public LockoutInfo lockoutInfo;
			
			/// <summary>
			/// Always returns Some. It builds the daemon control actor under parent for endPt,
			/// giving it the TCP manager function, the lockout clientId and recv for
			/// ConnectionState messages.
			/// </summary>
			Microsoft.FSharp.Core.FSharpOption<Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> Internal.IDaemonActorFactory.DaemonControl(Akka.Actor.IActorRefFactory parent, global::TORRETO.FsUtilities.EndPoint.HostPort endPt, Akkling.ActorRefs.ICanTell<global::TORRETO.DynamoCore.Daemon.Control.Common.ConnectionState> recv)
				=> FSharpOption<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>.Some(global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.daemonControlImpl(TcpManagerFunc.Instance, parent, endPt, this.lockoutInfo._clientId, recv));
			
			/// <summary>
			/// Always returns Some, passing every argument unchanged to DataStreamer.start.
			/// </summary>
			Microsoft.FSharp.Core.FSharpOption<Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand>> Internal.IDaemonActorFactory.DaemonStream(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType dt, Akka.Actor.IActorRefFactory parent, global::TORRETO.FsUtilities.EndPoint.HostPort endPt, double freq, bool monitorTimeout, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn> connState, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg> data)
				=> FSharpOption<Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand>>.Some(global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.start(dt, parent, endPt, freq, monitorTimeout, connState, data));
		}

		[AutoOpen]
		[CompilationMapping(SourceConstructFlags.Module)]
		internal static partial class Internal
		{
			/// <summary>
			/// Runs getInstrumentInfo against the daemon control actor and binds its InstrumentInfo
			/// result into the ag continuation, which also holds the daemon, to produce a
			/// DaemonInfo action.
			/// </summary>
			internal static TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<DaemonInfo> makeInfoProgram(Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> daemon)
			{
				return global::TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.InstrumentInfo, DaemonInfo>(new ag(daemon), global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getInstrumentInfo(daemon));
			}
			
			/// <summary>
			/// Helper function to for making ActionBase that returns connection map of DaemonActors.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
			internal static ActionBase<FSharpMap<int, DaemonActors>, SimpleExtra> connectToDaemons(Context ctx, FSharpMap<int, DaemonActors> daemons, int port, bool isMainDaemon)
			{
				// Fetches the logger first and passes it with all four arguments to the ap
				// continuation. runActor calls this with an empty map and isMainDaemon set to
				// true.
				return WAkka.Common.CommonActions.bindBase<WAkka.Common.Logger, FSharpMap<int, DaemonActors>, SimpleExtra>(
					new ap(ctx, daemons, port, isMainDaemon), 
					WAkka.Common.CommonActions.getLogger<SimpleExtra>());
			}

			/// <summary>
			/// Tries to get an instrument definition from instrument type.
			/// </summary>
			internal static FSharpResult<Types.IInstrumentConfig, InstrumentInfoMsg> instrumentDefFromType(Context ctx, Types.InstrumentType instType)
			{
				// TryFind returns the first entry in ctx.instrumentDefs that matches the aq
				// predicate built from instType, so array order decides between duplicates. No
				// match becomes Error MissingInstrumentDef(instType).
				return FsToolkit.ErrorHandling.Result.requireSome<InstrumentInfoMsg, Types.IInstrumentConfig>(
					InstrumentInfoMsg.NewMissingInstrumentDef(instType),
					ArrayModule.TryFind<Types.IInstrumentConfig>(new aq(instType), ctx.instrumentDefs));
			}

			/// <summary>
			/// Tries to get an instrument definition from a daemon connection.
			/// </summary>
			internal static FSharpResult<Types.IInstrumentConfig, InstrumentInfoMsg> instrumentDefFromDaemon(Context ctx, DaemonActors daemon)
			{
				// A daemon type with no known instrument type becomes Error UnknownMainDaemon
				// carrying that daemon type.
				var maybeInstType = FsToolkit.ErrorHandling.Result.requireSome<InstrumentInfoMsg, Types.InstrumentType>(
					InstrumentInfoMsg.NewUnknownMainDaemon(daemon.daemonType),
					InstrumentDefs.instrumentTypeFromDaemon(daemon.daemonType));
				if (maybeInstType.IsOk)
				{
					return instrumentDefFromType(ctx, maybeInstType.ResultValue);
				}
				else
				{
					// The error is rebuilt because the Ok type changes from InstrumentType to
					// IInstrumentConfig. The error value itself passes through unchanged.
					return FSharpResult<Types.IInstrumentConfig, InstrumentInfoMsg>.NewError(maybeInstType.ErrorValue);
				}
			}

			/// <summary>
			/// Creates an ActionBase that is able determine system's instrument type.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1 })]
			internal static ActionBase<Types.IInstrumentConfig, SimpleExtra> figureOutInstrumentType(Context ctx, FSharpMap<int, DaemonActors> daemons)
			{
				// The main daemon is the map entry under ctx.endPoint.port, the same port runActor
				// passes to connectToDaemons. If it is absent, the result is Error
				// MissingMainDaemon.
				var acqMainDaemon = FsToolkit.ErrorHandling.Result.requireSome<InstrumentInfoMsg, DaemonActors>(
					InstrumentInfoMsg.MissingMainDaemon,
					daemons.TryFind(ctx.endPoint.port));
				// This Result is computed when the method is called, before the returned action
				// runs. For example, a map without the end-point port short-circuits to
				// MissingMainDaemon without consulting any instrument definition.
				FSharpResult<Types.IInstrumentConfig, InstrumentInfoMsg> instTypeAttempt = acqMainDaemon.IsOk
					? instrumentDefFromDaemon(ctx, acqMainDaemon.ResultValue)
					: FSharpResult<Types.IInstrumentConfig, InstrumentInfoMsg>.NewError(acqMainDaemon.ErrorValue);

				// The logger and the precomputed Result go to the at continuation, which produces
				// the action's IInstrumentConfig.
				return WAkka.Common.CommonActions.bindBase<WAkka.Common.Logger, Types.IInstrumentConfig, SimpleExtra>(
					new at(ctx, instTypeAttempt),
					WAkka.Common.CommonActions.getLogger<SimpleExtra>());
			}

			/// <summary>
			/// Gets the instrument constants using the daemon connections.
			/// Could fail if the daemon doesn't respond for some reason.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1, 1 })]
			internal static ActionBase<InstrumentConstants.InstrumentInfo, SimpleExtra> getInstConsts(Context ctx, Types.IInstrumentConfig instDef, FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemonMap)
			{
				// Binds the logger into the bb continuation along with the definition and the map
				// from daemon type to control actor.
				return WAkka.Common.CommonActions.bindBase<WAkka.Common.Logger, InstrumentConstants.InstrumentInfo, SimpleExtra>(
					new bb(ctx, instDef, daemonMap), 
					WAkka.Common.CommonActions.getLogger<SimpleExtra>());
			}
			
			/// <summary>
			/// Creates a data stream for the needed stream info at the given end point.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
			internal static ActionBase<FSharpResult<StreamInfo, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>, SimpleExtra> createStream<a>(Context ctx, global::TORRETO.FsUtilities.EndPoint.HostPort endPoint, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn> connStateRecv, NeededStreamInfo streamInfo, a name)
			{
				// The action yields Ok StreamInfo or an Error holding a DaemonType. The logger is
				// fetched first and passed to StartStream with the other arguments.
				return WAkka.Common.CommonActions.bindBase<WAkka.Common.Logger, FSharpResult<StreamInfo, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>, SimpleExtra>(
					new StartStream<a>(ctx, endPoint, connStateRecv, streamInfo, name), 
					WAkka.Common.CommonActions.getLogger<SimpleExtra>());
			}

			/// <summary>
			/// Create all the streams of data needed for a given instrument definition.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1, 1 })]
			internal static ActionBase<FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<StreamInfo>>, SimpleExtra> startStreams(Context ctx, Types.IInstrumentConfig instDef, FSharpList<DaemonActors> daemons)
			{
				// Works in two stages. getStreamsNeededInfo first builds the list of needed
				// streams from the definition and daemons. CreateNeededStreams then turns that
				// list into created streams, held in a map keyed by daemon type.
				return WAkka.Common.CommonActions.bindBase<FSharpList<NeededStreamInfo>, FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<StreamInfo>>, SimpleExtra>(
					new CreateNeededStreams(ctx), 
					getStreamsNeededInfo(ctx, instDef, daemons));
			}

			/// <summary>
			/// Maps the data slices using the daemon controls.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1, 1 })]
			internal static ActionBase<FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>, SimpleExtra> mapSlices(Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo mapping, FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> controls)
			{
				// Fetches the logger and hands it to GetSliceMapping with infoRecv, the mapping
				// and the control map. The result is either the slice mapping or an error string.
				return WAkka.Common.CommonActions.bindBase<WAkka.Common.Logger, FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>, SimpleExtra>(
					new GetSliceMapping(infoRecv, mapping, controls), 
					WAkka.Common.CommonActions.getLogger<SimpleExtra>());
			}

			/// <summary>
			/// Starts the data actors for the created streams.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1, 1 })]
			internal static ActionBase<FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>, SimpleExtra> startDataActors(Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo mapping, FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> controls, InstrumentConstants.InstrumentInfo instConsts, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataRecv, FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>> streams)
			{
				// Evaluated as soon as startDataActors is called, not when the action runs. cn.bgx
				// turns each daemon type's created streams into one IActorRef<Subscribe<DataMsg>>,
				// and the map keeps the same keys.
				var createdActors = MapModule.Map<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>, Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(
					cn.bgx, 
					streams);

				// Turns the logger action into one that yields Result<Logger, string>, through
				// co.bgy.
				var createdActorsMap = WAkka.Common.CommonActions.mapResult<WAkka.Common.Logger, FSharpResult<WAkka.Common.Logger, string>, SimpleExtra>(
					co.bgy, 
					getLogger<SimpleExtra>());

				// Binds that Result into a LoggerResultThen built from MapSlicesWithLog, which
				// receives every input plus createdActors, and the shared LoggerErrorReturn
				// instance.
				var final = bindBase<FSharpResult<WAkka.Common.Logger, string>, FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>, SimpleExtra>(
					new LoggerResultThen(
						new MapSlicesWithLog(infoRecv, mapping, controls, instConsts, dataRecv, streams, createdActors),
						LoggerErrorReturn.Instance), 
					createdActorsMap);
				return final;
			}
			
			/// <summary>
			/// Starts the instrument actors for the instrument definition, daemons and streams.
			/// </summary>
			[CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
			internal static ActionBase<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions, SimpleExtra> startInstrumentActors(Context ctx, Types.IInstrumentConfig instDef, FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemonMap, FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<StreamInfo>> streams, InstrumentConstants.InstrumentInfo instConsts)
			{
				// Binds the logger into ActorWithLogger with the definition, control map, created
				// streams and constants, yielding the instrument's Actions.
				return WAkka.Common.CommonActions.bindBase<WAkka.Common.Logger, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions, SimpleExtra>(
					new ActorWithLogger(ctx, instDef, daemonMap, streams, instConsts), 
					getLogger<SimpleExtra>());
			}

			/// <summary>
			/// Connects to the main daemon and runs the actor.
			/// </summary>
			internal static ActionBase<Unit, SimpleExtra> runActor(Context ctx)
			{
				// Starts from an empty daemon map and marks this connection as the main daemon.
				// AfterDaemonsStarted(ctx) receives the map that connectToDaemons produces.
				return WAkka.Common.CommonActions.bindBase<FSharpMap<int, DaemonActors>, Unit, SimpleExtra>(
					new AfterDaemonsStarted(ctx),
					connectToDaemons(ctx, MapModule.Empty<int, DaemonActors>(), ctx.endPoint.port, true));
			}
		}
	}
}
