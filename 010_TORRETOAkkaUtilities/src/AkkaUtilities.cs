/*
 * Provides Akka helpers built on Akkling closures: a behavior step that sends its current state to
 * itself when a restart begins, a forwarder actor that maps each message before passing it on, and
 * a watcher that runs an action once when another actor ends. transform spawns the forwarder and
 * then calls onStop on the target, so the forwarder is sent a PoisonPill once the target stops.
 * The SimplePersist closures turn an actor context, a state and a handler into a message function,
 * and jf goes back into that chain through jj.mt whenever the handler returns a new behavior. The
 * ref returned by onStop accepts only Cancel, which stops the watcher without running the action.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.AkkaUtilities{
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Core;
  using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
  
  public static partial class SimplePersist
  {
    internal sealed partial class je<state> : FSharpFunc<PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>>, Unit, string, Unit, Tuple<Akkling.ActorRefs.IActorRef<object>, RestartSimple<state>>>, FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>>>
    {
      /// <summary>
      /// Applies the stored clo1 to the given format and wraps the printer it returns in jd, so the
      /// caller still gets a function that takes the actor ref and then the restart record.
      /// </summary>
      public override FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>> Invoke(PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>>, Unit, string, Unit, Tuple<Akkling.ActorRefs.IActorRef<object>, RestartSimple<state>>> arg10)
      {
        FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, Unit>> printer = this.clo1.Invoke(arg10);
        return new jd<state>(printer);
      }
    }

    /// <summary>
    /// Behavior step with three arguments: the current state, the handler built for that state and
    /// a raw message, from which it picks the Akka effect. ctx is kept so that a new behavior can
    /// be rebuilt with the same actor context.
    /// </summary>
    [Serializable]
    internal sealed class jf<state, msg, c> : OptimizedClosures.FSharpFunc<state, FSharpFunc<msg, BehaviorResult<state, msg>>, object, Akkling.Actors.Effect<c>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Akkling.Actors.Actor<object> ctx;

      [DebuggerNonUserCode]
      internal jf(Akkling.Actors.Actor<object> ctx)
      {
        this.ctx = ctx;
      }

      /// <summary>
      /// The checks must stay in this order. PreRestart is itself a LifecycleEvent, so it is tested
      /// before the general lifecycle test or it would be ignored. RestartSimple is tested before
      /// msg, so a restart record never reaches the handler when msg is a type wide enough to match
      /// it.
      /// </summary>
      public override Akkling.Actors.Effect<c> Invoke(state state, FSharpFunc<msg, BehaviorResult<state, msg>> handler, object message)
      {
        // The actor is about to restart: the state from before the failing message is sent to
        // the next incarnation, which waits for it in Simple.starting.
        if (message is Akkling.Actors.LifecycleEvent.PreRestart preRestart)
        {
          // Packs the current state together with the cause and the failing message taken from the
          // PreRestart event.
          RestartSimple<state> restart = new RestartSimple<state>(state, preRestart.cause, preRestart.message);
          Akkling.ActorRefs.IActorRef<object> self = this.ctx.Self;
          Akka.Event.LoggingExtensions.Log(this.ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, string>>>(new PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<object>, FSharpFunc<RestartSimple<state>, string>>, Unit, string, string, Tuple<Akkling.ActorRefs.IActorRef<object>, RestartSimple<state>>>("%A sending restart message: %A")).Invoke(self).Invoke(restart));
          // Sent with self as the sender; Ignore follows, so the pre-restart step adds no other
          // effect.
          self.Tell(restart, self.Underlying);
          return Akkling.Actors.ActorEffect<c>.Ignore;
        }
        // Other lifecycle events, a late Start and the restart message put back by
        // Simple.starting are not for the handler.
        if (message is Akkling.Actors.LifecycleEvent || message is SimplePersist.Start || message is RestartSimple<state>)
          return Akkling.Actors.ActorEffect<c>.Ignore;
        if (message is msg typedMsg)
        {
          // The handler decides the outcome; its result is one of NewBehavior, stop or a plain
          // result.
          BehaviorResult<state, msg> result = handler.Invoke(typedMsg);
          // Item1 is the next state and Item2 the next handler; jj.mt turns them, with the same
          // ctx, into a message function over c, and the actor Becomes it. For example,
          // NewBehavior(4, h) gives Become of jj.mt applied to ctx, then 4, then h.
          if (result is BehaviorResult<state, msg>.NewBehavior newBehavior)
            return new Akkling.Actors.Become<c>(SimplePersist.jj<state, msg, c>.mt.Invoke(this.ctx).Invoke(newBehavior.Item1).Invoke(newBehavior.Item2));
          // A result that is not NewBehavior stops the actor when IsStop is set and otherwise
          // keeps the current behavior.
          return result.IsStop ? Akkling.Actors.ActorEffect<c>.Stop : Akkling.Actors.ActorEffect<c>.Ignore;
        }
        // A message that is not a lifecycle event, Start, a restart record or a msg is reported to
        // Akka as unhandled instead of being dropped silently.
        return Akkling.Actors.ActorEffect<c>.Unhandled;
      }
    }

    /// <summary>
    /// Last link of the chain that jj builds: it narrows a function over object to one over c by
    /// upcasting each c before the call, and boxes c when it is a value type.
    /// </summary>
    [Serializable]
    internal sealed class MessageCaller<c> : FSharpFunc<c, Akkling.Actors.Effect<c>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<object, Akkling.Actors.Effect<c>> clo3;

      [DebuggerNonUserCode]
      internal MessageCaller(FSharpFunc<object, Akkling.Actors.Effect<c>> clo3)
      {
        this.clo3 = clo3;
      }

      public override Akkling.Actors.Effect<c> Invoke(c arg30)
      {
        return this.clo3.Invoke((object) arg30);
      }
    }

    /// <summary>
    /// Middle link: applies clo2 to a handler and wraps the object-accepting function it returns in
    /// MessageCaller.
    /// </summary>
    [Serializable]
    internal sealed class HandlerCaller<state, msg, c> : FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<c, Akkling.Actors.Effect<c>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<object, Akkling.Actors.Effect<c>>> clo2;

      [DebuggerNonUserCode]
      internal HandlerCaller(FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<object, Akkling.Actors.Effect<c>>> clo2)
      {
        this.clo2 = clo2;
      }

      public override FSharpFunc<c, Akkling.Actors.Effect<c>> Invoke(FSharpFunc<msg, BehaviorResult<state, msg>> arg20)
      {
        FSharpFunc<object, Akkling.Actors.Effect<c>> messageFunc = this.clo2.Invoke(arg20);
        return new MessageCaller<c>(messageFunc);
      }
    }

    /// <summary>
    /// Applies clo1 to a state and wraps the result in HandlerCaller, keeping the curried order of
    /// state, then handler, then message.
    /// </summary>
    [Serializable]
    internal sealed class StateCaller<state, msg, c> : FSharpFunc<state, FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<c, Akkling.Actors.Effect<c>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<state, FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<object, Akkling.Actors.Effect<c>>>> clo1;

      [DebuggerNonUserCode]
      internal StateCaller(FSharpFunc<state, FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<object, Akkling.Actors.Effect<c>>>> clo1)
      {
        this.clo1 = clo1;
      }

      public override FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<c, Akkling.Actors.Effect<c>>> Invoke(state arg10)
      {
        FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<object, Akkling.Actors.Effect<c>>> handlerFunc = this.clo1.Invoke(arg10);
        return new HandlerCaller<state, msg, c>(handlerFunc);
      }
    }

    /// <summary>
    /// Entry point of the chain, going from actor context to state to handler to a message function
    /// over c. It holds no fields, so the single mt instance serves every Become.
    /// </summary>
    [Serializable]
    internal sealed class jj<state, msg, c> : FSharpFunc<Akkling.Actors.Actor<object>, FSharpFunc<state, FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<c, Akkling.Actors.Effect<c>>>>>
    {
      internal static readonly SimplePersist.jj<state, msg, c> mt = new SimplePersist.jj<state, msg, c>();

      [DebuggerNonUserCode]
      internal jj()
      {
      }

      public override FSharpFunc<state, FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<c, Akkling.Actors.Effect<c>>>> Invoke(Akkling.Actors.Actor<object> arg00)
      {
        // mc supplies the chain over object for this context; StateCaller and the classes under it
        // change only its final input type to c.
        FSharpFunc<state, FSharpFunc<FSharpFunc<msg, BehaviorResult<state, msg>>, FSharpFunc<object, Akkling.Actors.Effect<c>>>> stateFunc = SimplePersist.mc<state, msg, c>(arg00);
        return new StateCaller<state, msg, c>(stateFunc);
      }
    }
  }

  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Transform
  {
    /// <summary>
    /// Builds the per-message function of the forwarder; both calls in transform pass b as c, so
    /// the effect type matches the actor's message type.
    /// </summary>
    internal static FSharpFunc<b, Akkling.Actors.Effect<c>> makeForwarder<a, b, c>(Akkling.ActorRefs.IActorRef<a> target, FSharpFunc<b, a> f)
    {
      return new Forwarder<a, b, c>(target, f);
    }

    /// <summary>
    /// Spawns a child of parent that accepts b, converts each message with f, tells the result to
    /// target, and ties the child's lifetime to target. A name of None, which is null at runtime in
    /// F#, lets Akka choose the name; Some uses the given name, and Akka rejects the spawn if a
    /// sibling already has that name.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1, 1, 1})]
    public static Akkling.ActorRefs.IActorRef<b> transform<a, b>(Akka.Actor.IActorRefFactory parent, FSharpOption<string> name, Akkling.ActorRefs.IActorRef<a> target, FSharpFunc<b, a> f)
    {
      Akkling.ActorRefs.IActorRef<b> act;
      if (name == null)
      {
        Akka.Actor.IActorRefFactory factory = parent;
        FSharpFunc<b, Akkling.Actors.Effect<b>> handler = Transform.makeForwarder<a, b, b>(target, f);
        FSharpFunc<b, Akkling.Actors.Effect<b>> forwardingHandler = Transform.makeForwarder<a, b, b>(target, f);
        // A null name makes Akka generate a unique one.
        Akkling.ActorRefs.IActorRef<b> spawned = Akkling.Spawn.spawn<b>(factory, (string) null, Akkling.Props.Props<b>.Create<Akkling.Actors.FunActor<b>, Akkling.Actors.Actor<b>, b>((FSharpFunc<Akkling.Actors.Actor<b>, Akkling.Actors.Effect<b>>) new AnonymousActor<b>(forwardingHandler)));
        act = spawned;
      }
      else
      {
        FSharpOption<string> someName = name;
        Akka.Actor.IActorRefFactory factory = parent;
        // name is Some on this branch, so reading Value cannot throw.
        string actorName = someName.Value;
        FSharpFunc<b, Akkling.Actors.Effect<b>> handler = Transform.makeForwarder<a, b, b>(target, f);
        FSharpFunc<b, Akkling.Actors.Effect<b>> forwardingHandler = Transform.makeForwarder<a, b, b>(target, f);
        Akkling.ActorRefs.IActorRef<b> spawned = Akkling.Spawn.spawn<b>(factory, actorName, Akkling.Props.Props<b>.Create<Akkling.Actors.FunActor<b>, Akkling.Actors.Actor<b>, b>((FSharpFunc<Akkling.Actors.Actor<b>, Akkling.Actors.Effect<b>>) new NamedActor<b>(forwardingHandler)));
        act = spawned;
      }

      // A separate watcher, also a child of parent, stops the forwarder once target ends; without
      // it, messages would go on being told to a stopped target.
      Akkling.ActorRefs.IActorRef<OnStop.Cancel> watcher = OnStop.onStop<a>(parent, target, (FSharpFunc<Unit, Unit>) new StopAction<b>(act));
      return act;
    }

    /// <summary>
    /// Holds target and the mapping f. f runs inside the forwarder actor for each message, so an
    /// exception from f fails that actor and not the sender.
    /// </summary>
    [Serializable]
    internal sealed class Forwarder<a, b, c> : FSharpFunc<b, Akkling.Actors.Effect<c>>
    {
      public Akkling.ActorRefs.IActorRef<a> target;
      public FSharpFunc<b, a> f;

      [DebuggerNonUserCode]
      internal Forwarder(Akkling.ActorRefs.IActorRef<a> target, FSharpFunc<b, a> f)
      {
        this.target = target;
        this.f = f;
      }

      public override Akkling.Actors.Effect<c> Invoke(b msg)
      {
        // Each message is converted with f and told to the target; the forwarder keeps going.
        Akkling.ActorRefs.tell<a>(this.target, this.f.Invoke(msg));
        return Akkling.Actors.ActorEffect<c>.Ignore;
      }
    }

    /// <summary>
    /// Actor body for the named spawn: hands fn to Akkling's actorOf, so each received message is
    /// passed to fn and the effect it returns decides what happens next.
    /// </summary>
    [Serializable]
    internal sealed class NamedActor<b> : FSharpFunc<Akkling.Actors.Actor<b>, Akkling.Actors.Effect<b>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<b, Akkling.Actors.Effect<b>> fn;

      [DebuggerNonUserCode]
      internal NamedActor(FSharpFunc<b, Akkling.Actors.Effect<b>> fn)
      {
        this.fn = fn;
      }

      public override Akkling.Actors.Effect<b> Invoke(Akkling.Actors.Actor<b> mailbox)
      {
        return Akkling.Spawn.actorOf<b, Akkling.Actors.Effect<b>>(this.fn, mailbox);
      }
    }

    /// <summary>
    /// Same body as NamedActor, used for the unnamed spawn.
    /// </summary>
    [Serializable]
    internal sealed class AnonymousActor<b> : FSharpFunc<Akkling.Actors.Actor<b>, Akkling.Actors.Effect<b>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<b, Akkling.Actors.Effect<b>> fn;

      [DebuggerNonUserCode]
      internal AnonymousActor(FSharpFunc<b, Akkling.Actors.Effect<b>> fn)
      {
        this.fn = fn;
      }

      public override Akkling.Actors.Effect<b> Invoke(Akkling.Actors.Actor<b> mailbox)
      {
        return Akkling.Spawn.actorOf<b, Akkling.Actors.Effect<b>>(this.fn, mailbox);
      }
    }

    /// <summary>
    /// Callback given to onStop; act is the forwarder to stop.
    /// </summary>
    [Serializable]
    internal sealed class StopAction<b> : FSharpFunc<Unit, Unit>
    {
      public Akkling.ActorRefs.IActorRef<b> act;

      [DebuggerNonUserCode]
      internal StopAction(Akkling.ActorRefs.IActorRef<b> act)
      {
        this.act = act;
      }

      public override Unit Invoke(Unit unitVar)
      {
        // The target has stopped, so the forwarder in front of it is stopped too.
        this.act.Underlying.Tell(Akka.Actor.PoisonPill.Instance, Akka.Actor.ActorRefs.NoSender);
        // Null is the runtime value of F# unit. The PoisonPill is queued behind messages already
        // in act's mailbox, so those are still forwarded before it stops.
        return null;
      }
    }
  }

  [CompilationMapping(SourceConstructFlags.Module)]
  public static class OnStop
  {
    /// <summary>
    /// Spawns an unnamed child of parent that watches watchee, runs action once when the watchee
    /// ends and then stops. The returned ref is retyped to Cancel; telling it Cancel.Instance stops
    /// the watcher without running the action. The action runs inside the watcher actor, not on the
    /// caller's thread.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static Akkling.ActorRefs.IActorRef<OnStop.Cancel> onStop<a>(
      Akka.Actor.IActorRefFactory parent,
      Akkling.ActorRefs.IActorRef<a> watchee,
      FSharpFunc<Unit, Unit> action)
    {
      return Akkling.Spawn.spawn<object>(parent, (string) null, Akkling.Props.Props<object>.Create<Akkling.Actors.FunActor<object>, Akkling.Actors.Actor<object>, object>(
        (FSharpFunc<Akkling.Actors.Actor<object>, Akkling.Actors.Effect<object>>) new OnStop.WatchBehavior<a>(watchee, action))).Retype<OnStop.Cancel>();
    }

    /// <summary>
    /// Union with one case and no data: any two instances are equal, hash to 0 and compare as 0,
    /// and Instance returns the one shared object.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class Cancel : IEquatable<OnStop.Cancel>, IStructuralEquatable, IComparable<OnStop.Cancel>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly OnStop.Cancel _unique_Cancel = new OnStop.Cancel();

      [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (OnStop.Cancel))]
      [DebuggerNonUserCode]
      internal Cancel()
      {
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static OnStop.Cancel Instance
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return OnStop.Cancel._unique_Cancel;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode] get
        {
          return 0;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return (object) PrintFormatToString<FSharpFunc<OnStop.Cancel, string>>(new PrintfFormat<FSharpFunc<OnStop.Cancel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        return PrintFormatToString<FSharpFunc<OnStop.Cancel, string>>(new PrintfFormat<FSharpFunc<OnStop.Cancel, string>, Unit, string, string, OnStop.Cancel>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Any non-null Cancel compares as 0; a null argument sorts below this one, giving 1.
      /// </summary>
      public int CompareTo(OnStop.Cancel obj)
      {
        if (this != null)
          return obj != null ? 0 : 1;
        return obj != null ? -1 : 0;
      }

      public int CompareTo(object obj)
      {
        // The cast comes first, so an object of another type throws InvalidCastException; null
        // casts to null and gives 1.
        return this.CompareTo((OnStop.Cancel) obj);
      }

      public int CompareTo(object obj, IComparer comp)
      {
        OnStop.Cancel other = (OnStop.Cancel) obj;
        if (this != null)
          return other != null ? 0 : 1;
        return other != null ? -1 : 0;
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        // Every instance hashes to 0, which agrees with all instances being equal.
        return this == null ? 0 : 0;
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        // Equal to any Cancel, whatever comparer is passed.
        return this != null ? obj is OnStop.Cancel : obj == null;
      }

      public bool Equals(OnStop.Cancel obj)
      {
        return this != null ? obj != null : obj == null;
      }

      public sealed override bool Equals(object obj)
      {
        // A non-Cancel object, or null, gives false.
        OnStop.Cancel other = obj as OnStop.Cancel;
        if (other != null)
          return this.Equals(other);
        return false;
      }
    }

    /// <summary>
    /// Message step of the watcher after Watch: a match from the Akkling pattern helper runs action
    /// once and stops the watcher, Cancel stops it without the action, and any other message is
    /// ignored.
    /// </summary>
    [Serializable]
    internal sealed class TerminationHandler : FSharpFunc<object, Akkling.Actors.Effect<object>>
    {
      public FSharpFunc<Unit, Unit> action;

      [DebuggerNonUserCode]
      internal TerminationHandler(FSharpFunc<Unit, Unit> action)
      {
        this.action = action;
      }

      public override Akkling.Actors.Effect<object> Invoke(object message)
      {
        // The helper returns None when the message does not match; Some carries a ref and two
        // flags.
        FSharpOption<Tuple<Akkling.ActorRefs.IActorRef<object>, bool, bool>> terminated = Akkling.MessagePatterns.__n82f3c05996c55cb86bdd0193<object>(message);
        if (terminated != null)
        {
          Akkling.ActorRefs.IActorRef<object> terminatedRef = terminated.Value.Item1;
          // The action runs before Stop is returned, so an exception from it fails the watcher
          // instead of stopping it.
          this.action.Invoke((Unit) null);
          return Akkling.Actors.ActorEffect<object>.Stop;
        }
        return message is OnStop.Cancel ? Akkling.Actors.ActorEffect<object>.Stop : Akkling.Actors.ActorEffect<object>.Ignore;
      }
    }

    [Serializable]
    internal sealed class WatchBehavior<a> : FSharpFunc<Akkling.Actors.Actor<object>, Akkling.Actors.Effect<object>>
    {
      public Akkling.ActorRefs.IActorRef<a> watchee;
      public FSharpFunc<Unit, Unit> action;

      [DebuggerNonUserCode]
      internal WatchBehavior(Akkling.ActorRefs.IActorRef<a> watchee, FSharpFunc<Unit, Unit> action)
      {
        this.watchee = watchee;
        this.action = action;
      }

      public override Akkling.Actors.Effect<object> Invoke(Akkling.Actors.Actor<object> ctx)
      {
        // The watchee must be an Akkling TypedActorRef; any other implementation of IActorRef<a>
        // makes this cast throw InvalidCastException.
        Akkling.ActorRefs.TypedActorRef<a> typedWatchee = (Akkling.ActorRefs.TypedActorRef<a>) this.watchee;
        // Watch runs before the first Receive, so a stop of the watchee right after spawn is still
        // reported, and Akka also reports a watchee that is already dead.
        Akka.Actor.IActorRef watched = ((Akka.Actor.ICanWatch) ctx).Watch(typedWatchee.Underlying);
        // Binding Receive to TerminationHandler makes that handler process every message the
        // watcher receives.
        return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), (FSharpFunc<object, Akkling.Actors.Effect<object>>) new OnStop.TerminationHandler(this.action));
      }
    }
  }
}
