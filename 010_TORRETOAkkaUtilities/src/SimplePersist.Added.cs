// Written from the callers (PubSub, ElmishActor, Simple here; ConnectionMonitor,
// ConnectionStateTracker and CommandQueue in 014): the start and restart messages of
// SimplePersist and the functions that keep an actor's state over an Akka restart.
using System;
using System.Diagnostics;
using Akka.Event;
using Microsoft.FSharp.Core;
using static Akkling.Actors;

namespace TORRETO.AkkaUtilities;

public static partial class SimplePersist
{
  /// <summary>
  /// Tells a waiting actor to start with its initial behaviour. A SimplePersist actor sends it
  /// to itself on PreStart; Simple.Start sends it once after spawning.
  /// </summary>
  [Serializable]
  public sealed class Start
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Start _unique_Start = new Start();

    [DebuggerNonUserCode]
    internal Start() { }

    public static Start Instance => _unique_Start;

    public override string ToString() => "Start";
  }

  /// <summary>
  /// Sent by an actor to itself when it is about to restart; carries what its next incarnation
  /// goes on from.
  /// </summary>
  [Serializable]
  internal sealed class Restart<restartState>
  {
    internal readonly restartState state;

    internal Restart(restartState state) => this.state = state;

    public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<restartState, string>, Unit, string, string, restartState>("Restart %+A")).Invoke(state);
  }

  internal sealed partial class RestartFormatter<restartState> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, Unit> continuation;

    [DebuggerNonUserCode]
    internal RestartFormatter(FSharpFunc<string, Unit> continuation) => this.continuation = continuation;
  }

  internal sealed partial class je<state> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>>, Unit, string, Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>>> clo1;

    [DebuggerNonUserCode]
    internal je(FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>>, Unit, string, Unit>, FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>>> clo1) => this.clo1 = clo1;
  }

  [Serializable]
  internal sealed class jd<state> : FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>> clo2;

    [DebuggerNonUserCode]
    internal jd(FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>> clo2) => this.clo2 = clo2;

    public override FSharpFunc<RestartSimple<state>, Unit> Invoke(Akkling.ActorRefs.IActorRef<object> arg20) => clo2.Invoke(arg20);
  }

  /// <summary>
  /// The running behaviour of a Simple actor: state, then handler, then message (see jf).
  /// </summary>
  internal static FSharpFunc<state, FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<object, Effect<c>>>> mc<state, msg, c>(Actor<object> ctx) =>
    new jf<state, msg, c>(ctx);

  /// <summary>
  /// Behaviour of an actor that keeps its state over restarts. It waits for Start (sent to itself
  /// on PreStart) and then runs startBehavior, or for the Restart its previous incarnation sent
  /// and then runs restartBehavior with what it carries. Meanwhile the messages stashable picks
  /// are stashed, and unstashed once one of the two has come.
  /// </summary>
  [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
  public static Effect<object> start<restartState>(Actor<object> ctx, FSharpFunc<Unit, Effect<object>> startBehavior, FSharpFunc<restartState, Effect<object>> restartBehavior, FSharpFunc<object, bool> stashable) =>
    new Become<object>(new WaitingForStartHandler<restartState>(ctx, startBehavior, restartBehavior, stashable));

  internal static Effect<object> waitingForStart<restartState>(Actor<object> ctx, FSharpFunc<Unit, Effect<object>> startBehavior, FSharpFunc<restartState, Effect<object>> restartBehavior, FSharpFunc<object, bool> stashable, object msg)
  {
    if (msg is Start)
    {
      LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, "Got Start message");
      ctx.UnstashAll();
      return startBehavior.Invoke(null);
    }
    if (msg is Restart<restartState> restart)
    {
      LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Restart<restartState>, string>, Unit, string, string, Restart<restartState>>("Got Restart message: %A")).Invoke(restart));
      ctx.UnstashAll();
      return restartBehavior.Invoke(restart.state);
    }
    // PreStart comes on the first start and after each restart; a restarted actor finds the
    // Restart of its previous incarnation ahead of this Start in its mailbox.
    if (msg is LifecycleEvent lifecycle)
    {
      if (lifecycle.IsPreStart)
        ctx.Self.Tell(Start.Instance, ctx.Self.Underlying);
      return ActorEffect<object>.Ignore;
    }
    if (stashable.Invoke(msg))
    {
      ctx.Stash();
      return ActorEffect<object>.Ignore;
    }
    return ActorEffect<object>.Unhandled;
  }

  /// <summary>
  /// Runs behavior on msg. When the actor is about to restart, onRestart makes from the state
  /// (and the exception and the message that failed) what the next incarnation goes on from, and
  /// it is sent to the actor itself, where start hands it to its restart behaviour.
  /// </summary>
  [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
  public static Effect<object> watchForRestart<TState, TRestart>(Actor<object> ctx, TState state, FSharpFunc<TState, FSharpFunc<Exception, FSharpFunc<object, TRestart>>> onRestart, object msg, FSharpFunc<object, Effect<object>> behavior)
  {
    if (msg is LifecycleEvent.PreRestart preRestart)
    {
      TRestart restartState = FSharpFunc<TState, Exception>.InvokeFast<object, TRestart>(onRestart, state, preRestart.cause, preRestart.message);
      LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TRestart, string>, Unit, string, string, TRestart>("Restarting with: %A")).Invoke(restartState));
      ctx.Self.Tell(new Restart<TRestart>(restartState), ctx.Self.Underlying);
      return ActorEffect<object>.Ignore;
    }
    // The Start a restarted actor sends itself comes after its Restart; it is not for behavior.
    if (msg is Start)
      return ActorEffect<object>.Ignore;
    return behavior.Invoke(msg);
  }

  public abstract partial class Simple
  {
    /// <summary>
    /// The running behaviour of a Simple actor from the given state and handler.
    /// </summary>
    internal static FSharpFunc<TEffect, Effect<TEffect>> start<state, msg, TEffect>(Actor<object> ctx, state initState, FSharpFunc<msg, BehaviorResult<state, msg>> handler) =>
      SimplePersist.jj<state, msg, TEffect>.mt.Invoke(ctx).Invoke(initState).Invoke(handler);
  }
}
