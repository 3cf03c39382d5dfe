/*
 * Implements a multicast observable with F# mailbox processors. One controller agent owns an
 * immutable state: a map from subscription id to a per-observer agent, plus the next id to hand
 * out. Next, Complete and Error on Controller post a message to the controller agent, which
 * forwards it to every observer agent; each of those calls its IObserver in arrival order.
 * Subscribing blocks until the controller loop assigns an id, and disposing the returned handle
 * posts an unsubscribe for that id. When the loop handles Dispose it stops every observer agent,
 * runs the optional callback, then only answers late subscriptions.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections;
using System.Runtime.CompilerServices;
namespace TORRETO.FsUtilities
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class MulticastObservable
  {
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class Controller<msg> : IDisposable
    {
      /// <summary>
      /// Controller agent that owns the subscriber map. Every public operation of this class posts
      /// to it, so all state changes run one at a time on the agent's loop and callers never touch
      /// the map directly.
      /// </summary>
      internal FSharpMailboxProcessor<Internal.ObservableMsg<msg>> agent;

      /// <summary>
      /// Handle that both Dispose entry points pass this controller to. Disposal goes through it
      /// rather than straight to the agent.
      /// </summary>
      internal Disposer.DisposeHandle<MulticastObservable.Controller<msg>> disposer;

      /// <summary>
      /// Each read builds a new ObservableSource bound to this controller. All sources share the
      /// same agent, so every subscriber made through any of them receives the same broadcasts.
      /// </summary>
      public IObservable<msg> Observable
      {
        get
        {
          return new MulticastObservable.ObservableSource<msg> { Controller3 = this };
        }
      }

      /// <summary>
      /// Returns as soon as the message is queued. Delivery to observers happens later on the
      /// agents, in the order messages reach the controller queue.
      /// </summary>
      public void Next(msg a)
      {
        // Wrapped twice: the inner ObserverMsg is what each observer agent receives, and the outer
        // Msg case tells the controller loop to broadcast it.
        this.agent.Post(MulticastObservable.Internal.ObservableMsg<msg>.NewMsg(MulticastObservable.Internal.ObserverMsg<msg>.NewNext(a)));
      }

      /// <summary>
      /// Broadcast like any other message. The controller loop keeps running afterwards, so later
      /// Next calls are still forwarded.
      /// </summary>
      public void Complete()
      {
        this.agent.Post(MulticastObservable.Internal.ObservableMsg<msg>.NewMsg(MulticastObservable.Internal.ObserverMsg<msg>.Complete));
      }

      /// <summary>
      /// The exception object itself is passed on, so every observer's OnError receives the same
      /// instance.
      /// </summary>
      public void Error(Exception exc)
      {
        this.agent.Post(MulticastObservable.Internal.ObservableMsg<msg>.NewMsg(MulticastObservable.Internal.ObserverMsg<msg>.NewError(exc)));
      }

      /// <summary>
      /// Public Dispose forwards to the explicit interface implementation, so both ways of
      /// disposing take the same path.
      /// </summary>
      public void Dispose()
      {
        ((IDisposable)this).Dispose();
      }

      void IDisposable.Dispose()
      {
        // Passes this controller as the argument, so the handle can act on the instance being
        // disposed.
        this.disposer.Dispose(this);
      }
    }

    [Serializable]
    internal sealed class DisposeAgentFunc<msg> : FSharpFunc<MulticastObservable.Controller<msg>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MulticastObservable.Controller<msg> @this;

      public override Unit Invoke(MulticastObservable.Controller<msg> _arg3)
      {
        // Dispose is a shared instance with no fields, so posting it allocates nothing.
        this.@this.agent.Post(MulticastObservable.Internal.ObservableMsg<msg>.Dispose);
        // Null is the unit value returned by F# functions that return nothing.
        return null;
      }
    }

    /// <summary>
    /// IObservable returned by Controller.Observable. It keeps only the controller, and all of its
    /// work happens in Subscribe.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ObservableSource<msg> : IObservable<msg>
    {
      public MulticastObservable.Controller<msg> Controller3;

      /// <summary>
      /// Blocks the calling thread until the controller loop handles the Subscribe message and
      /// replies with an id.
      /// </summary>
      IDisposable IObservable<msg>.Subscribe(IObserver<msg> obs)
      {
        // The null timeout makes PostAndReply wait with no limit. If nothing answers the Subscribe
        // message, this call never returns.
        int id = this.Controller3.agent.PostAndReply<int>(new MulticastObservable.SubscribeMsgFunc<msg>(obs), null);
        // The returned handle records only the controller and the id, which is all an unsubscribe
        // needs.
        return new MulticastObservable.Subscription<msg> { Controller2 = this.Controller3, id = id };
      }
    }

    /// <summary>
    /// Builds the Subscribe message from the reply channel that PostAndReply creates. The channel
    /// carries the id back to the blocked Subscribe call.
    /// </summary>
    [Serializable]
    internal sealed class SubscribeMsgFunc<msg> : FSharpFunc<FSharpAsyncReplyChannel<int>, MulticastObservable.Internal.ObservableMsg<msg>>
    {
      public IObserver<msg> obs;

      [DebuggerNonUserCode]
      internal SubscribeMsgFunc(IObserver<msg> obs)
      {
        this.obs = obs;
      }

      public override MulticastObservable.Internal.ObservableMsg<msg> Invoke(FSharpAsyncReplyChannel<int> reply)
      {
        // Packs the observer with the reply channel. The handler must answer on this channel, or
        // the subscriber stays blocked.
        return MulticastObservable.Internal.ObservableMsg<msg>.NewSubscribe(this.obs, reply);
      }
    }

    /// <summary>
    /// Disposable returned by Subscribe. It identifies its entry in the subscriber map only by id.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class Subscription<msg> : IDisposable
    {
      public MulticastObservable.Controller<msg> Controller2;

      public int id;

      /// <summary>
      /// Posts and returns without waiting, so messages already queued ahead of the unsubscribe may
      /// still reach this observer.
      /// </summary>
      void IDisposable.Dispose()
      {
        // The id is the one the controller replied with at subscribe time. Disposing twice posts
        // the id twice.
        this.Controller2.agent.Post(MulticastObservable.Internal.ObservableMsg<msg>.NewUnsubsribe(this.id));
      }
    }

    /// <summary>
    /// One step of the controller loop. Delay postpones the receive until the async actually runs,
    /// so building the next step inside a handler does not start a receive early.
    /// </summary>
    internal static FSharpAsync<Unit> ReceiveLoop<msg>(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed, FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, Internal.ObservableState<msg> state)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new MulticastObservable.ReceiveLoopFunc<msg>(onDisposed, inbox, state));
    }

    /// <summary>
    /// Registers a new observer. The observer gets its own agent, so a slow observer does not hold
    /// up the controller loop or other observers.
    /// </summary>
    internal static FSharpAsync<Unit> HandleSubscribe<msg>(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed, FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, Internal.ObservableState<msg> state, IObserver<msg> obs, FSharpAsyncReplyChannel<int> reply)
    {
      // The per-observer agent starts at once and waits on its own queue for ObserverMsg values.
      // The null argument starts it with no cancellation token.
      FSharpMailboxProcessor<Internal.ObserverMsg<msg>> agent = FSharpMailboxProcessor<Internal.ObserverMsg<msg>>.Start(new MulticastObservable.ObserverAgentFunc<msg>(obs), null);
      // Replies before the map is updated. That is safe because this loop handles one message at a
      // time, so nothing reads the state between the reply and the next step.
      reply.Reply(state.nextIdCounter);
      // Example: starting from nextId 0, the first subscriber receives 0, the map becomes {0 →
      // agent}, and the next state holds nextId 1.
      int id = state.nextIdCounter;
      // The map is immutable, so Add yields a new map. The loop continues with a fresh state
      // instead of changing the old one.
      return MulticastObservable.ReceiveLoop<msg>(onDisposed, inbox, new Internal.ObservableState<msg>(state.subscriberMap.Add(id, agent), state.nextIdCounter + 1));
    }

    /// <summary>
    /// Forwards one observer message to all current subscribers and keeps the state unchanged.
    /// </summary>
    internal static FSharpAsync<Unit> BroadcastMsg<msg>(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed, FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, Internal.ObservableState<msg> state, Internal.ObserverMsg<msg> a)
    {
      // Map iteration visits ids in ascending order. Each Post only queues the message, so this
      // loop finishes without waiting for any observer to run.
      MapModule.Iterate<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>>(new MulticastObservable.PostMessageToObserver<msg>(a), state.subscriberMap);
      // The same state is passed on, so Complete or Error does not end the controller loop or
      // remove any subscriber.
      return MulticastObservable.ReceiveLoop<msg>(onDisposed, inbox, state);
    }

    /// <summary>
    /// Final step of the controller loop. It does not call ReceiveLoop again, so messages posted
    /// after Dispose are never broadcast; only Subscribe still gets a reply.
    /// </summary>
    internal static FSharpAsync<Unit> HandleDispose<msg>(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed, FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, Internal.ObservableState<msg> state)
    {
      // Queues Stop after whatever each observer agent already holds, so pending Next, Complete or
      // Error messages are still delivered before that agent's loop ends.
      MapModule.Iterate<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>>(MulticastObservable.StopObserverFunc<msg>.Instance, state.subscriberMap);
      // Runs the callback only when onDisposed is Some. With None, nothing happens here.
      OptionModule.Iterate<FSharpFunc<Unit, Unit>>(MulticastObservable.InvokeUnitFunc.Instance, onDisposed);
      // Continues with a loop that only answers Subscribe, so a late subscriber is not left waiting.
      return MulticastObservable.DrainAfterDispose<msg>(inbox, state.nextIdCounter);
    }

    /// <summary>
    /// Receive loop used once the controller is disposed. It carries only the next id, because the
    /// subscriber map is no longer needed.
    /// </summary>
    private static FSharpAsync<Unit> DrainAfterDispose<msg>(FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, int nextId)
    {
      // Null means no timeout, so the loop waits for the next message indefinitely.
      FSharpAsync<Internal.ObservableMsg<msg>> computation = inbox.Receive(null);
      FSharpFunc<Internal.ObservableMsg<msg>, FSharpAsync<Unit>> binder = new MulticastObservable.DisposedMsgHandler<msg>(inbox, nextId);
      // Unlike ReceiveLoop, this receive is built right away rather than through Delay. Each call
      // still handles one message and then builds the next step.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(computation, binder);
    }

    /// <summary>
    /// Handles messages after Dispose: Subscribe is answered with a fresh id, everything else is
    /// dropped.
    /// </summary>
    [Serializable]
    internal sealed class DisposedMsgHandler<msg> : FSharpFunc<Internal.ObservableMsg<msg>, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Queue the drain loop keeps reading from after disposal.
      /// </summary>
      public FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox;

      /// <summary>
      /// Next id to hand out. It carries on from the counter at disposal, so ids stay unique across
      /// the whole life of the controller.
      /// </summary>
      public int nextId;

      internal DisposedMsgHandler(FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, int nextId)
      {
        this.inbox = inbox;
        this.nextId = nextId;
      }

      /// <summary>
      /// Example: disposed with nextId 3, a late Subscribe receives 3 and the loop goes on with 4.
      /// The observer is never registered, so it receives nothing.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Internal.ObservableMsg<msg> message)
      {
        // Tag 0 is the Subscribe case. Answering it releases the caller blocked in PostAndReply.
        if (message.Tag == 0)
        {
          ((Internal.ObservableMsg<msg>.Subscribe)message).item2.Reply(this.nextId);
          return MulticastObservable.DrainAfterDispose<msg>(this.inbox, this.nextId + 1);
        }
        // Unsubscribe, Msg and repeated Dispose messages are consumed and dropped, and the id
        // stays unchanged.
        return MulticastObservable.DrainAfterDispose<msg>(this.inbox, this.nextId);
      }
    }

    /// <summary>
    /// One step of a per-observer loop. The unit argument lets it be called as a function value,
    /// and it has no other use.
    /// </summary>
    internal static FSharpAsync<Unit> ObserverLoop<msg>(IObserver<msg> obs, FSharpMailboxProcessor<Internal.ObserverMsg<msg>> inbox, Unit unitVar0)
    {
      // Delay postpones the receive until the async runs, so returning this from a handler does
      // not take a message early.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new MulticastObservable.ObserverReceiveLoop<msg>(obs, inbox));
    }

    /// <summary>
    /// Body passed to a controller agent. It starts the loop with no subscribers and ids counting
    /// from 0.
    /// </summary>
    [Serializable]
    internal sealed class AgentStartFunc<msg> : FSharpFunc<FSharpMailboxProcessor<Internal.ObservableMsg<msg>>, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Optional callback that HandleDispose runs when the controller loop handles Dispose.
      /// </summary>
      public FSharpOption<FSharpFunc<Unit, Unit>> onDisposed;

      [DebuggerNonUserCode]
      internal AgentStartFunc(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed)
      {
        this.onDisposed = onDisposed;
      }

      public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox)
      {
        // Initial state: an empty map and nextId 0. The first Subscribe therefore receives id 0.
        return MulticastObservable.ReceiveLoop<msg>(this.onDisposed, inbox, new Internal.ObservableState<msg>(MapModule.Empty<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>>(), 0));
      }
    }

    /// <summary>
    /// Body of one ReceiveLoop step. It captures the state current at that step, and that state is
    /// what the next message is handled against.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveLoopFunc<msg> : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<FSharpFunc<Unit, Unit>> onDisposed;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox;

      /// <summary>
      /// State for this step only. Handlers return a new loop step carrying the updated state, so
      /// this field is never changed.
      /// </summary>
      public Internal.ObservableState<msg> state;

      [DebuggerNonUserCode]
      internal ReceiveLoopFunc(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed, FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, Internal.ObservableState<msg> state)
      {
        this.onDisposed = onDisposed;
        this.inbox = inbox;
        this.state = state;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // Null timeout: waits until a message arrives.
        FSharpAsync<Internal.ObservableMsg<msg>> computation = this.inbox.Receive(null);
        // The handler carries the same callback, queue and state, so each branch can build the
        // next step of the loop.
        FSharpFunc<Internal.ObservableMsg<msg>, FSharpAsync<Unit>> binder = new MulticastObservable.ObservableMsgHandler<msg>(this.onDisposed, this.inbox, this.state);
        // Binds the received message to the handler. The handler's result, which is usually the
        // next ReceiveLoop step, becomes the continuation.
        return AsyncPrimitives.MakeAsync<Unit>(new MulticastObservable.ReceiveBindAction<msg>(computation, binder));
      }
    }

    /// <summary>
    /// Maps each controller message case to its handler. Every handler except HandleDispose's drain
    /// path returns to ReceiveLoop.
    /// </summary>
    [Serializable]
    internal sealed class ObservableMsgHandler<msg> : FSharpFunc<Internal.ObservableMsg<msg>, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<FSharpFunc<Unit, Unit>> onDisposed;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox;

      public Internal.ObservableState<msg> state;

      [DebuggerNonUserCode]
      internal ObservableMsgHandler(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed, FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, Internal.ObservableState<msg> state)
      {
        this.onDisposed = onDisposed;
        this.inbox = inbox;
        this.state = state;
      }

      public override FSharpAsync<Unit> Invoke(Internal.ObservableMsg<msg> _arg1)
      {
        // Tags follow the union case order: 0 Subscribe, 1 Unsubscribe, 2 Msg, 3 Dispose.
        switch (_arg1.Tag)
        {
          case 0:
          {
            Internal.ObservableMsg<msg>.Subscribe subscribe = (Internal.ObservableMsg<msg>.Subscribe)_arg1;
            return MulticastObservable.HandleSubscribe<msg>(this.onDisposed, this.inbox, this.state, subscribe.item1, subscribe.item2);
          }
          // Passes only the id. Removing the entry is left to HandleUnsubscribe.
          case 1:
          {
            Internal.ObservableMsg<msg>.Unsubsribe unsubsribe = (Internal.ObservableMsg<msg>.Unsubsribe)_arg1;
            return MulticastObservable.HandleUnsubscribe<msg>(this.onDisposed, this.inbox, this.state, unsubsribe.item);
          }
          case 2:
          {
            Internal.ObservableMsg<msg>.Msg message = (Internal.ObservableMsg<msg>.Msg)_arg1;
            return MulticastObservable.BroadcastMsg<msg>(this.onDisposed, this.inbox, this.state, message.item);
          }
          // Only tag 3 (Dispose) reaches here. After this the normal loop is never resumed.
          default:
            return MulticastObservable.HandleDispose<msg>(this.onDisposed, this.inbox, this.state);
        }
      }
    }

    /// <summary>
    /// Async body that waits for the received message and passes it to the binder, continuing in
    /// the given activation context.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveBindAction<msg> : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Internal.ObservableMsg<msg>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Internal.ObservableMsg<msg>, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal ReceiveBindAction(FSharpAsync<Internal.ObservableMsg<msg>> computation, FSharpFunc<Internal.ObservableMsg<msg>, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        // Runs the computation, then passes its result to the binder and continues with the async
        // that the binder returns.
        return AsyncPrimitives.Bind<Unit, Internal.ObservableMsg<msg>>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body passed to each per-observer agent. It captures the observer and starts that agent's
    /// receive loop.
    /// </summary>
    [Serializable]
    internal sealed class ObserverAgentFunc<msg> : FSharpFunc<FSharpMailboxProcessor<Internal.ObserverMsg<msg>>, FSharpAsync<Unit>>
    {
      public IObserver<msg> obs;

      [DebuggerNonUserCode]
      internal ObserverAgentFunc(IObserver<msg> obs)
      {
        this.obs = obs;
      }

      public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<Internal.ObserverMsg<msg>> inbox)
      {
        // The null argument is the unit value that ObserverLoop expects.
        return MulticastObservable.ObserverLoop<msg>(this.obs, inbox, null);
      }
    }

    /// <summary>
    /// Map iteration callback. It ignores the subscription id and posts the captured message to the
    /// observer agent.
    /// </summary>
    [Serializable]
    internal sealed class PostMessageToObserver<T0> : OptimizedClosures.FSharpFunc<int, FSharpMailboxProcessor<Internal.ObserverMsg<T0>>, Unit>
    {
      public Internal.ObserverMsg<T0> msg;

      [DebuggerNonUserCode]
      internal PostMessageToObserver(Internal.ObserverMsg<T0> msg)
      {
        this.msg = msg;
      }

      public override Unit Invoke(int _arg1, FSharpMailboxProcessor<Internal.ObserverMsg<T0>> obs)
      {
        // Every observer agent receives the same message instance.
        obs.Post(this.msg);
        return null;
      }
    }

    /// <summary>
    /// Map iteration callback that tells one observer agent to end its loop. A single shared
    /// instance is enough because it captures nothing.
    /// </summary>
    [Serializable]
    internal sealed class StopObserverFunc<msg> : OptimizedClosures.FSharpFunc<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>, Unit>
    {
      internal static readonly MulticastObservable.StopObserverFunc<msg> Instance = new MulticastObservable.StopObserverFunc<msg>();

      [DebuggerNonUserCode]
      internal StopObserverFunc()
      {
      }

      public override Unit Invoke(int _arg2, FSharpMailboxProcessor<Internal.ObserverMsg<msg>> obs)
      {
        // Stop is the one observer message whose handler does not continue the loop.
        obs.Post(Internal.ObserverMsg<msg>.Stop);
        return null;
      }
    }

    /// <summary>
    /// Calls a unit function with unit. Used with OptionModule.Iterate, it runs onDisposed only
    /// when the option is Some.
    /// </summary>
    [Serializable]
    internal sealed class InvokeUnitFunc : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
    {
      internal static readonly MulticastObservable.InvokeUnitFunc Instance = new MulticastObservable.InvokeUnitFunc();

      [DebuggerNonUserCode]
      internal InvokeUnitFunc()
      {
      }

      public override Unit Invoke(FSharpFunc<Unit, Unit> f)
      {
        return f.Invoke(null);
      }
    }

    /// <summary>
    /// Function returning an async that completes at once with unit.
    /// </summary>
    [Serializable]
    internal sealed class ZeroAsyncFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal static readonly MulticastObservable.ZeroAsyncFunc Instance = new MulticastObservable.ZeroAsyncFunc();

      [DebuggerNonUserCode]
      internal ZeroAsyncFunc()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Handles one message on an observer agent and decides whether that agent keeps looping.
    /// </summary>
    [Serializable]
    internal sealed class ObserverMsgHandler<msg> : FSharpFunc<Internal.ObserverMsg<msg>, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IObserver<msg> obs;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<Internal.ObserverMsg<msg>> inbox;

      [DebuggerNonUserCode]
      internal ObserverMsgHandler(IObserver<msg> obs, FSharpMailboxProcessor<Internal.ObserverMsg<msg>> inbox)
      {
        this.obs = obs;
        this.inbox = inbox;
      }

      public override FSharpAsync<Unit> Invoke(Internal.ObserverMsg<msg> message)
      {
        // Tags: 0 Next, 1 Complete, 2 Error, 3 Stop.
        switch (message.Tag)
        {
          case 0:
          {
            Internal.ObserverMsg<msg>.Next next = (Internal.ObserverMsg<msg>.Next)message;
            msg value = next.item;
            // Called on the observer agent's thread. If OnNext throws, the exception leaves this
            // agent's loop and that observer gets no further messages.
            this.obs.OnNext(value);
            return MulticastObservable.ObserverLoop<msg>(this.obs, this.inbox, null);
          }
          case 1:
          {
            // Completion does not end this loop, so any Next that arrives later is still passed to
            // OnNext.
            this.obs.OnCompleted();
            return MulticastObservable.ObserverLoop<msg>(this.obs, this.inbox, null);
          }
          case 2:
          {
            Internal.ObserverMsg<msg>.Error error = (Internal.ObserverMsg<msg>.Error)message;
            Exception exception = error.item;
            // As with Complete, the loop continues after OnError.
            this.obs.OnError(exception);
            return MulticastObservable.ObserverLoop<msg>(this.obs, this.inbox, null);
          }
          // Stop reaches here. Returning Zero ends this agent's loop, and messages queued after
          // Stop are never processed.
          default:
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    }

    /// <summary>
    /// Async body that waits for the observer agent's received message and passes it to
    /// ObserverMsgHandler.
    /// </summary>
    [Serializable]
    internal sealed class ObserverReceiveBinder<msg> : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Internal.ObserverMsg<msg>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Internal.ObserverMsg<msg>, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal ObserverReceiveBinder(FSharpAsync<Internal.ObserverMsg<msg>> computation, FSharpFunc<Internal.ObserverMsg<msg>, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Internal.ObserverMsg<msg>>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body of one ObserverLoop step. It receives with no timeout and hands the message to
    /// ObserverMsgHandler.
    /// </summary>
    [Serializable]
    internal sealed class ObserverReceiveLoop<msg> : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IObserver<msg> obs;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<Internal.ObserverMsg<msg>> inbox;

      [DebuggerNonUserCode]
      internal ObserverReceiveLoop(IObserver<msg> obs, FSharpMailboxProcessor<Internal.ObserverMsg<msg>> inbox)
      {
        this.obs = obs;
        this.inbox = inbox;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // Null timeout: waits until the controller posts something.
        FSharpAsync<Internal.ObserverMsg<msg>> computation = this.inbox.Receive(null);
        FSharpFunc<Internal.ObserverMsg<msg>, FSharpAsync<Unit>> binder = new MulticastObservable.ObserverMsgHandler<msg>(this.obs, this.inbox);
        return AsyncPrimitives.MakeAsync<Unit>(new MulticastObservable.ObserverReceiveBinder<msg>(computation, binder));
      }
    }

    /// <summary>
    /// Message and state types shared by the controller loop and the observer loops.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static class Internal
    {
      /// <summary>
      /// Messages for the controller agent. A base class holds the tag, and nested subclasses carry
      /// each case's fields; the Dispose case has no fields and uses one shared instance.
      /// </summary>
      [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal class ObservableMsg<msg> : IEquatable<Internal.ObservableMsg<msg>>, IStructuralEquatable
      {
        /// <summary>
        /// Case number fixed at construction: 0 Subscribe, 1 Unsubscribe, 2 Msg, 3 Dispose. All
        /// dispatch and equality switch on it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Every Dispose message is this one object with tag 3.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Internal.ObservableMsg<msg> _unique_Dispose = new Internal.ObservableMsg<msg>(3);

        [DebuggerNonUserCode]
        internal ObservableMsg(int _tag)
        {
          this._tag = _tag;
        }

        /// <summary>
        /// Each call allocates a new Subscribe case holding the observer and its reply channel.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static Internal.ObservableMsg<msg> NewSubscribe(IObserver<msg> item1, FSharpAsyncReplyChannel<int> item2)
        {
          return new Internal.ObservableMsg<msg>.Subscribe(item1, item2);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsSubscribe
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 0;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static Internal.ObservableMsg<msg> NewUnsubsribe(int item)
        {
          return new Internal.ObservableMsg<msg>.Unsubsribe(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsUnsubsribe
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 1;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static Internal.ObservableMsg<msg> NewMsg(Internal.ObserverMsg<msg> item)
        {
          return new Internal.ObservableMsg<msg>.Msg(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsMsg
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 2;
          }
        }

        /// <summary>
        /// Returns the shared instance, so any two Dispose values are the same reference.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Internal.ObservableMsg<msg> Dispose
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
          get
          {
            return Internal.ObservableMsg<msg>._unique_Dispose;
          }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsDispose
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 3;
          }
        }

        /// <summary>
        /// Read by every switch over this type. It mirrors _tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        internal int Tag
        {
          [DebuggerNonUserCode]
          get
          {
            return this._tag;
          }
        }

        /// <summary>
        /// Text the debugger shows for a value, produced with F# structured printf formatting.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MulticastObservable.Internal.ObservableMsg<msg>, string>>(new PrintfFormat<FSharpFunc<MulticastObservable.Internal.ObservableMsg<msg>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the whole message with F#'s %+A structured printing.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MulticastObservable.Internal.ObservableMsg<msg>, string>>(new PrintfFormat<FSharpFunc<MulticastObservable.Internal.ObservableMsg<msg>, string>, Unit, string, string, MulticastObservable.Internal.ObservableMsg<msg>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Combines the case number with the hashes of the case's fields through the shift-and-add
        /// step below, using the given comparer for fields.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            switch (this.Tag)
            {
              case 0:
              {
                Internal.ObservableMsg<msg>.Subscribe subscribe = (Internal.ObservableMsg<msg>.Subscribe)this;
                num = 0;
                // Subscribe folds in the reply channel first, then the observer. The running value
                // num feeds the shift terms for the second field.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<int>>(comp, subscribe.item2) + ((num << 6) + (num >> 2)));
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IObserver<msg>>(comp, subscribe.item1) + ((num << 6) + (num >> 2)));
              }
              case 1:
              {
                Internal.ObservableMsg<msg>.Unsubsribe unsubsribe = (Internal.ObservableMsg<msg>.Unsubsribe)this;
                num = 1;
                // Example: Unsubscribe id 5 gives num 1, and (1 << 6) + (1 >> 2) = 64, so the hash
                // is -1640531527 + 69 = -1640531458.
                return -1640531527 + (unsubsribe.item + ((num << 6) + (num >> 2)));
              }
              case 2:
              {
                Internal.ObservableMsg<msg>.Msg message = (Internal.ObservableMsg<msg>.Msg)this;
                num = 2;
                return -1640531527 + (message.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              }
            }
            // Dispose has no fields, so its hash is just its tag, 3.
            return this._tag;
          }
          return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so it agrees with the structural Equals overloads.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two messages are equal only if they are the same case and their fields are equal under
        /// the given comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            Internal.ObservableMsg<msg> observableMsg = obj as Internal.ObservableMsg<msg>;
            if (observableMsg != null)
            {
              int tag = this._tag;
              int tag2 = observableMsg._tag;
              // Differing tags mean different cases, so the fields are never compared.
              if (tag == tag2)
              {
                switch (this.Tag)
                {
                  case 0:
                  {
                    Internal.ObservableMsg<msg>.Subscribe subscribe = (Internal.ObservableMsg<msg>.Subscribe)this;
                    Internal.ObservableMsg<msg>.Subscribe subscribe2 = (Internal.ObservableMsg<msg>.Subscribe)observableMsg;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IObserver<msg>>(comp, subscribe.item1, subscribe2.item1) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<int>>(comp, subscribe.item2, subscribe2.item2);
                  }
                  case 1:
                  {
                    Internal.ObservableMsg<msg>.Unsubsribe unsubsribe = (Internal.ObservableMsg<msg>.Unsubsribe)this;
                    Internal.ObservableMsg<msg>.Unsubsribe unsubsribe2 = (Internal.ObservableMsg<msg>.Unsubsribe)observableMsg;
                    return unsubsribe.item == unsubsribe2.item;
                  }
                  case 2:
                  {
                    Internal.ObservableMsg<msg>.Msg message = (Internal.ObservableMsg<msg>.Msg)this;
                    Internal.ObservableMsg<msg>.Msg message2 = (Internal.ObservableMsg<msg>.Msg)observableMsg;
                    return message.item.Equals(message2.item, comp);
                  }
                }
                // Only Dispose reaches here. It has no fields, so matching tags are enough.
                return true;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Same case-by-case comparison as the comparer overload, but it uses F#'s ER equality,
        /// under which floating NaN equals itself.
        /// </summary>
        public bool Equals(Internal.ObservableMsg<msg> obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int tag = this._tag;
              int tag2 = obj._tag;
              if (tag == tag2)
              {
                switch (this.Tag)
                {
                  case 0:
                  {
                    Internal.ObservableMsg<msg>.Subscribe subscribe = (Internal.ObservableMsg<msg>.Subscribe)this;
                    Internal.ObservableMsg<msg>.Subscribe subscribe2 = (Internal.ObservableMsg<msg>.Subscribe)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IObserver<msg>>(subscribe.item1, subscribe2.item1) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<int>>(subscribe.item2, subscribe2.item2);
                  }
                  case 1:
                  {
                    Internal.ObservableMsg<msg>.Unsubsribe unsubsribe = (Internal.ObservableMsg<msg>.Unsubsribe)this;
                    Internal.ObservableMsg<msg>.Unsubsribe unsubsribe2 = (Internal.ObservableMsg<msg>.Unsubsribe)obj;
                    return unsubsribe.item == unsubsribe2.item;
                  }
                  case 2:
                  {
                    Internal.ObservableMsg<msg>.Msg message = (Internal.ObservableMsg<msg>.Msg)this;
                    Internal.ObservableMsg<msg>.Msg message2 = (Internal.ObservableMsg<msg>.Msg)obj;
                    return message.item.Equals(message2.item);
                  }
                }
                return true;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Any object that is not an ObservableMsg of the same type argument compares unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          Internal.ObservableMsg<msg> observableMsg = obj as Internal.ObservableMsg<msg>;
          if (observableMsg != null)
          {
            return this.Equals(observableMsg);
          }
          return false;
        }

        /// <summary>
        /// Subscribe case, tag 0: the observer to register and the channel that receives its id.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(Internal.ObservableMsg<>.SubscribeDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Subscribe : Internal.ObservableMsg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly IObserver<msg> item1;

          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly FSharpAsyncReplyChannel<int> item2;

          [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
          internal IObserver<msg> Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]
          internal FSharpAsyncReplyChannel<int> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item2;
            }
          }

          [DebuggerNonUserCode]
          internal Subscribe(IObserver<msg> item1, FSharpAsyncReplyChannel<int> item2) : base(0)
          {
            this.item1 = item1;
            this.item2 = item2;
          }
        }

        /// <summary>
        /// Unsubscribe case, tag 1: carries the subscription id to remove.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(Internal.ObservableMsg<>.UnsubscribeDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Unsubsribe : Internal.ObservableMsg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly int item;

          [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
          internal int Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item;
            }
          }

          [DebuggerNonUserCode]
          internal Unsubsribe(int item) : base(1)
          {
            this.item = item;
          }
        }

        /// <summary>
        /// Msg case, tag 2: wraps the ObserverMsg to broadcast to subscribers.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(Internal.ObservableMsg<>.MsgDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Msg : Internal.ObservableMsg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly Internal.ObserverMsg<msg> item;

          [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
          internal Internal.ObserverMsg<msg> Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item;
            }
          }

          [DebuggerNonUserCode]
          internal Msg(Internal.ObserverMsg<msg> item) : base(2)
          {
            this.item = item;
          }
        }

        /// <summary>
        /// Debugger proxy that shows the Subscribe fields under their item names.
        /// </summary>
        [SpecialName]
        internal class SubscribeDebugView
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Internal.ObservableMsg<msg>.Subscribe _obj;

          [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
          public IObserver<msg> Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]
          public FSharpAsyncReplyChannel<int> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item2;
            }
          }

          [DebuggerNonUserCode]
          public SubscribeDebugView(Internal.ObservableMsg<msg>.Subscribe obj)
          {
            this._obj = obj;
          }
        }

        [SpecialName]
        internal class UnsubscribeDebugView
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Internal.ObservableMsg<msg>.Unsubsribe _obj;

          [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
          public int Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item;
            }
          }

          [DebuggerNonUserCode]
          public UnsubscribeDebugView(Internal.ObservableMsg<msg>.Unsubsribe obj)
          {
            this._obj = obj;
          }
        }

        [SpecialName]
        internal class MsgDebugView
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Internal.ObservableMsg<msg>.Msg _obj;

          [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
          public Internal.ObserverMsg<msg> Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item;
            }
          }

          [DebuggerNonUserCode]
          public MsgDebugView(Internal.ObservableMsg<msg>.Msg obj)
          {
            this._obj = obj;
          }
        }
      }

      /// <summary>
      /// Immutable state of the controller loop. Handlers build a new instance instead of assigning
      /// to the fields.
      /// </summary>
      [Serializable, CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class ObservableState<msg> : IEquatable<Internal.ObservableState<msg>>, IStructuralEquatable
      {
        /// <summary>
        /// Subscription id mapped to that observer's agent. Ids come from nextIdCounter, so a new
        /// subscriber never replaces an existing entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>> subscriberMap;

        /// <summary>
        /// Id for the next Subscribe. It only increases, by 1 per subscription, starting from 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int nextIdCounter;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal FSharpMap<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>> subscribers
        {
          get
          {
            return this.subscriberMap;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal int nextId
        {
          get
          {
            return this.nextIdCounter;
          }
        }

        /// <summary>
        /// Takes the map and counter as given and does no checking.
        /// </summary>
        internal ObservableState(FSharpMap<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>> subscribers, int nextId)
        {
          this.subscriberMap = subscribers;
          this.nextIdCounter = nextId;
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MulticastObservable.Internal.ObservableState<msg>, string>>(new PrintfFormat<FSharpFunc<MulticastObservable.Internal.ObservableState<msg>, string>, Unit, string, string, MulticastObservable.Internal.ObservableState<msg>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds in nextIdCounter first, then the map's hash, with the same shift-and-add step as
        /// the message types.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // Example: nextId 2 with num 0 gives -1640531527 + 2 = -1640531525, which becomes num
            // for the map step.
            num = -1640531527 + (this.nextIdCounter + ((num << 6) + (num >> 2)));
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>>>(comp, this.subscriberMap) + ((num << 6) + (num >> 2)));
          }
          return 0;
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// States are equal when their maps are equal under the comparer and their counters match.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            Internal.ObservableState<msg> observableState = obj as Internal.ObservableState<msg>;
            if (observableState != null)
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>>>(comp, this.subscriberMap, observableState.subscriberMap) && this.nextIdCounter == observableState.nextIdCounter;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// ER-equality version of the field comparison: maps compared structurally, counters by
        /// value.
        /// </summary>
        public bool Equals(Internal.ObservableState<msg> obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<int, FSharpMailboxProcessor<Internal.ObserverMsg<msg>>>>(this.subscriberMap, obj.subscriberMap) && this.nextIdCounter == obj.nextIdCounter;
            }
            return false;
          }
          return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
          Internal.ObservableState<msg> observableState = obj as Internal.ObservableState<msg>;
          if (observableState != null)
          {
            return this.Equals(observableState);
          }
          return false;
        }
      }

      /// <summary>
      /// Messages for a per-observer agent. Complete and Stop have no fields and use one shared
      /// instance each.
      /// </summary>
      [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal class ObserverMsg<msg> : IEquatable<Internal.ObserverMsg<msg>>, IStructuralEquatable
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared Complete value with tag 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Internal.ObserverMsg<msg> _unique_Complete = new Internal.ObserverMsg<msg>(1);

        /// <summary>
        /// Shared Stop value with tag 3. It is only posted when the controller is disposed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Internal.ObserverMsg<msg> _unique_Stop = new Internal.ObserverMsg<msg>(3);

        [DebuggerNonUserCode]
        internal ObserverMsg(int _tag)
        {
          this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static Internal.ObserverMsg<msg> NewNext(msg item)
        {
          return new Internal.ObserverMsg<msg>.Next(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsNext
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 0;
          }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Internal.ObserverMsg<msg> Complete
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
          get
          {
            return Internal.ObserverMsg<msg>._unique_Complete;
          }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsComplete
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 1;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static Internal.ObserverMsg<msg> NewError(Exception item)
        {
          return new Internal.ObserverMsg<msg>.Error(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsError
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 2;
          }
        }

        /// <summary>
        /// Tells an observer agent to end its loop without calling the observer.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Internal.ObserverMsg<msg> Stop
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
          get
          {
            return Internal.ObserverMsg<msg>._unique_Stop;
          }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStop
        {
          [DebuggerNonUserCode]
          get
          {
            return this.Tag == 3;
          }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        internal int Tag
        {
          [DebuggerNonUserCode]
          get
          {
            return this._tag;
          }
        }

        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MulticastObservable.Internal.ObserverMsg<msg>, string>>(new PrintfFormat<FSharpFunc<MulticastObservable.Internal.ObserverMsg<msg>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MulticastObservable.Internal.ObserverMsg<msg>, string>>(new PrintfFormat<FSharpFunc<MulticastObservable.Internal.ObserverMsg<msg>, string>, Unit, string, string, MulticastObservable.Internal.ObserverMsg<msg>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Next and Error hash their payload combined with the tag. Complete and Stop return their
        /// tag, so Complete hashes to 1 and Stop to 3.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            switch (this.Tag)
            {
              case 0:
              {
                Internal.ObserverMsg<msg>.Next next = (Internal.ObserverMsg<msg>.Next)this;
                num = 0;
                msg value = next.item;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<msg>(comp, value) + ((num << 6) + (num >> 2)));
              }
              case 2:
              {
                Internal.ObserverMsg<msg>.Error error = (Internal.ObserverMsg<msg>.Error)this;
                num = 2;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, error.item) + ((num << 6) + (num >> 2)));
              }
            }
            // Reached only by Complete (1) and Stop (3).
            return this._tag;
          }
          return 0;
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Same case must match. Next compares payloads with the comparer, Error compares
        /// exceptions, and field-less cases are equal by tag alone.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            Internal.ObserverMsg<msg> observerMsg = obj as Internal.ObserverMsg<msg>;
            if (observerMsg != null)
            {
              int tag = this._tag;
              int tag2 = observerMsg._tag;
              if (tag == tag2)
              {
                switch (this.Tag)
                {
                  case 0:
                  {
                    Internal.ObserverMsg<msg>.Next next = (Internal.ObserverMsg<msg>.Next)this;
                    Internal.ObserverMsg<msg>.Next next2 = (Internal.ObserverMsg<msg>.Next)observerMsg;
                    msg item = next.item;
                    msg item2 = next2.item;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<msg>(comp, item, item2);
                  }
                  case 2:
                  {
                    Internal.ObserverMsg<msg>.Error error = (Internal.ObserverMsg<msg>.Error)this;
                    Internal.ObserverMsg<msg>.Error error2 = (Internal.ObserverMsg<msg>.Error)observerMsg;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, error.item, error2.item);
                  }
                }
                return true;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// ER-equality version, used by IEquatable and by the object Equals override.
        /// </summary>
        public bool Equals(Internal.ObserverMsg<msg> obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int tag = this._tag;
              int tag2 = obj._tag;
              if (tag == tag2)
              {
                switch (this.Tag)
                {
                  case 0:
                  {
                    Internal.ObserverMsg<msg>.Next next = (Internal.ObserverMsg<msg>.Next)this;
                    Internal.ObserverMsg<msg>.Next next2 = (Internal.ObserverMsg<msg>.Next)obj;
                    msg item = next.item;
                    msg item2 = next2.item;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<msg>(item, item2);
                  }
                  case 2:
                  {
                    Internal.ObserverMsg<msg>.Error error = (Internal.ObserverMsg<msg>.Error)this;
                    Internal.ObserverMsg<msg>.Error error2 = (Internal.ObserverMsg<msg>.Error)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(error.item, error2.item);
                  }
                }
                return true;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Anything other than an ObserverMsg of the same type argument is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          Internal.ObserverMsg<msg> observerMsg = obj as Internal.ObserverMsg<msg>;
          if (observerMsg != null)
          {
            return this.Equals(observerMsg);
          }
          return false;
        }

        /// <summary>
        /// Next case, tag 0: the value passed to OnNext.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(Internal.ObserverMsg<>.NextDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Next : Internal.ObserverMsg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly msg item;

          [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
          internal msg Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item;
            }
          }

          [DebuggerNonUserCode]
          internal Next(msg item) : base(0)
          {
            this.item = item;
          }
        }

        /// <summary>
        /// Error case, tag 2: the exception passed to OnError.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(Internal.ObserverMsg<>.ErrorDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Error : Internal.ObserverMsg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly Exception item;

          [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
          internal Exception Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item;
            }
          }

          [DebuggerNonUserCode]
          internal Error(Exception item) : base(2)
          {
            this.item = item;
          }
        }

        /// <summary>
        /// Debugger proxy that shows the value carried by a Next message.
        /// </summary>
        [SpecialName]
        internal class NextDebugView
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Internal.ObserverMsg<msg>.Next _obj;

          [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
          public msg Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item;
            }
          }

          [DebuggerNonUserCode]
          public NextDebugView(Internal.ObserverMsg<msg>.Next obj)
          {
            this._obj = obj;
          }
        }

        [SpecialName]
        internal class ErrorDebugView
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Internal.ObserverMsg<msg>.Error _obj;

          [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
          public Exception Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item;
            }
          }

          [DebuggerNonUserCode]
          public ErrorDebugView(Internal.ObserverMsg<msg>.Error obj)
          {
            this._obj = obj;
          }
        }
      }
    }
  }
}
