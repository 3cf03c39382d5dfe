/*
 * Provides an observable whose Next, Error and Complete calls block until every subscribed
 * observer has handled the event, by sending all operations through one F# MailboxProcessor.
 * Controller posts messages with PostAndReply, and the factory closures build each message around
 * the reply channel that PostAndReply creates. The agent loop works in a fixed chain: RunAgentLoop
 * delays ReceiveLoop, which binds a Receive to MessageHandler through BindAsync. MessageHandler
 * handles one message against an immutable State, calls observers, replies, and continues the loop
 * with the resulting state. Subscribing through the Observable property yields a Subscription
 * whose disposal posts Unsubscribe with its id, and a Stop message switches the agent to
 * DrainAfterStop.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace TORRETO.FsUtilities
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class SynchronousObservable
  {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class Controller<msg> : IDisposable
    {
      /// <summary>
      /// The mailbox that owns all subscriber state. Next, Error, Complete, subscribing and
      /// unsubscribing all reach observers only as messages handled one at a time by this agent, so
      /// callbacks for one controller never run concurrently with each other.
      /// </summary>
      internal FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> agent;

      /// <summary>
      /// Dispose forwards to this handle with the controller as argument; the controller holds no
      /// other disposal state of its own.
      /// </summary>
      internal Disposer.DisposeHandle<SynchronousObservable.Controller<msg>> disposer;

      /// <summary>
      /// Blocks the caller until the agent has called OnNext on every observer registered when the
      /// message is handled, in ascending id order, and has replied. With no observers the call
      /// still round-trips through the agent and returns once it replies.
      /// </summary>
      public void Next(msg a)
      {
        // PostAndReply passes a fresh reply channel to the factory, which pairs it with the value
        // in a Next message; the null timeout leaves the wait unbounded. Calling this from inside
        // an observer callback of the same controller waits on the agent that is running that
        // callback, so such a call does not return.
        this.agent.PostAndReply<Unit>(new SynchronousObservable.NextFactory<msg>(a), null);
      }

      /// <summary>
      /// Each registered observer gets OnError with the same exception object. The loop keeps its
      /// state afterwards, so observers stay subscribed and later Next calls still reach them.
      /// </summary>
      public void Error(Exception error)
      {
        this.agent.PostAndReply<Unit>(new SynchronousObservable.ErrorFactory<msg>(error), null);
      }

      /// <summary>
      /// Sends OnCompleted to every registered observer and returns after the agent replies; like
      /// Error it leaves the observer map unchanged, so completion does not end delivery for this
      /// controller.
      /// </summary>
      public void Complete()
      {
        this.agent.PostAndReply<Unit>(SynchronousObservable.CompleteFactory<msg>.Instance, null);
      }

      /// <summary>
      /// Each read builds a new ObservableSource around this controller, so separate IObservable
      /// instances obtained here still share one agent and one observer map.
      /// </summary>
      public IObservable<msg> Observable
      {
        get
        {
          return new SynchronousObservable.ObservableSource<msg>(this);
        }
      }

      /// <summary>
      /// Routes through the explicit interface implementation, so both ways of disposing take the
      /// same path.
      /// </summary>
      public void Dispose()
      {
        ((IDisposable)this).Dispose();
      }

      void IDisposable.Dispose()
      {
        // Nothing here guards against a second call; the handle receives every call together with
        // this controller.
        this.disposer.Dispose(this);
      }
    }

    /// <summary>
    /// Mailbox body: given the agent's own inbox, it starts the receive loop with the first id 0
    /// and an empty observer map.
    /// </summary>
    [Serializable]
    internal sealed class AgentStarter<msg> : FSharpFunc<FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>>, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Holds no captured values, so one shared instance per message type serves every agent.
      /// </summary>
      internal static readonly SynchronousObservable.AgentStarter<msg> Instance = new SynchronousObservable.AgentStarter<msg>();

      [DebuggerNonUserCode]
      internal AgentStarter()
      {
      }

      public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> inbox)
      {
        // Starting values: ids begin at 0, so the first subscriber gets 0, the second 1, and so
        // on.
        return SynchronousObservable.RunAgentLoop<msg>(inbox, new SynchronousObservable.Private.State<msg>(0, MapModule.Empty<int, IObserver<msg>>()));
      }
    }

    /// <summary>
    /// Builds the Stop message around the reply channel that PostAndReply supplies; it captures
    /// nothing, hence the single shared instance.
    /// </summary>
    [Serializable]
    internal sealed class StopMessageFactory<msg> : FSharpFunc<FSharpAsyncReplyChannel<Unit>, SynchronousObservable.Private.Msg<msg>>
    {
      internal static readonly SynchronousObservable.StopMessageFactory<msg> Instance = new SynchronousObservable.StopMessageFactory<msg>();

      [DebuggerNonUserCode]
      internal StopMessageFactory()
      {
      }

      public override SynchronousObservable.Private.Msg<msg> Invoke(FSharpAsyncReplyChannel<Unit> reply)
      {
        return Private.Msg<msg>.NewStop(reply);
      }
    }

    /// <summary>
    /// Stops the agent of the controller captured in its field; the controller passed to Invoke is
    /// not read.
    /// </summary>
    [Serializable]
    internal sealed class DisposeAction<msg> : FSharpFunc<SynchronousObservable.Controller<msg>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SynchronousObservable.Controller<msg> @this;

      public override Unit Invoke(SynchronousObservable.Controller<msg> controller)
      {
        // Blocks until the agent has replied to Stop; after that reply the agent runs
        // DrainAfterStop and keeps no observers.
        return this.@this.agent.PostAndReply<Unit>(SynchronousObservable.StopMessageFactory<msg>.Instance, null);
      }
    }

    /// <summary>
    /// Per-entry action for Map.iter that delivers one captured value to an observer; the id
    /// argument exists only to match the map's key and is not read.
    /// </summary>
    [Serializable]
    internal sealed class OnNextAction<T0> : OptimizedClosures.FSharpFunc<int, IObserver<T0>, Unit>
    {
      public T0 msg;

      [DebuggerNonUserCode]
      internal OnNextAction(T0 msg)
      {
        this.msg = msg;
      }

      /// <summary>
      /// Runs inside the agent's handler, so a slow or blocking OnNext delays every later observer
      /// and the caller waiting in Next.
      /// </summary>
      public override Unit Invoke(int observerId, IObserver<T0> obs)
      {
        obs.OnNext(msg);
        return null;
      }
    }

    /// <summary>
    /// Capture-free action that calls OnCompleted on each observer it is handed; the id is ignored.
    /// </summary>
    [Serializable]
    internal sealed class OnCompletedAction<msg> : OptimizedClosures.FSharpFunc<int, IObserver<msg>, Unit>
    {
      internal static readonly SynchronousObservable.OnCompletedAction<msg> Instance = new SynchronousObservable.OnCompletedAction<msg>();

      [DebuggerNonUserCode]
      internal OnCompletedAction()
      {
      }

      public override Unit Invoke(int observerId, IObserver<msg> obs)
      {
        obs.OnCompleted();
        return null;
      }
    }

    /// <summary>
    /// Carries one exception and hands that same instance to each observer's OnError.
    /// </summary>
    [Serializable]
    internal sealed class OnErrorAction<msg> : OptimizedClosures.FSharpFunc<int, IObserver<msg>, Unit>
    {
      public Exception exc;

      [DebuggerNonUserCode]
      internal OnErrorAction(Exception exc)
      {
        this.exc = exc;
      }

      /// <summary>
      /// The observer id is ignored here as in the other per-entry actions; only the observer is
      /// used.
      /// </summary>
      public override Unit Invoke(int observerId, IObserver<msg> obs)
      {
        obs.OnError(this.exc);
        return null;
      }
    }

    /// <summary>
    /// Async body that completes at once with unit by calling the activation's success
    /// continuation.
    /// </summary>
    [Serializable]
    internal sealed class SuccessReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly SynchronousObservable.SuccessReturn Instance = new SynchronousObservable.SuccessReturn();

      [DebuggerNonUserCode]
      internal SuccessReturn()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess(null);
      }
    }

    /// <summary>
    /// Handles one received message against the state captured for this turn and returns the async
    /// that continues the loop, with the same state, a new state, or the drain loop after Stop.
    /// </summary>
    [Serializable]
    internal sealed class MessageHandler<msg> : FSharpFunc<SynchronousObservable.Private.Msg<msg>, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> inbox;

      /// <summary>
      /// Fixed for this turn; changes are made by passing a new State to RunAgentLoop, never by
      /// assigning here.
      /// </summary>
      public SynchronousObservable.Private.State<msg> state;

      [DebuggerNonUserCode]
      internal MessageHandler(FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> inbox, SynchronousObservable.Private.State<msg> state)
      {
        this.inbox = inbox;
        this.state = state;
      }

      public override FSharpAsync<Unit> Invoke(SynchronousObservable.Private.Msg<msg> message)
      {
        // Cases are tested by tag in turn; Next is handled by the fall-through at the end, being
        // the only tag left.
        if (message.IsComplete)
        {
          Private.Msg<msg>.Complete complete = (Private.Msg<msg>.Complete)message;
          FSharpAsyncReplyChannel<Unit> item = complete.item;
          // Visits observers in ascending id order. Observers are not removed after completion, so
          // a later Next is still delivered to them.
          MapModule.Iterate<int, IObserver<msg>>(SynchronousObservable.OnCompletedAction<msg>.Instance, state.ObserversMap);
          // The reply goes out only after every observer returned; an exception from an observer
          // leaves this method before Reply and before the loop is rescheduled.
          item.Reply(null);
          return SynchronousObservable.RunAgentLoop<msg>(inbox, state);
        }
        if (message.IsError)
        {
          Private.Msg<msg>.Error error = (Private.Msg<msg>.Error)message;
          FSharpAsyncReplyChannel<Unit> item = error.item2;
          Exception exc = error.item1;
          // A new action object is made per message so each carries its own exception.
          MapModule.Iterate<int, IObserver<msg>>(new SynchronousObservable.OnErrorAction<msg>(exc), state.ObserversMap);
          item.Reply(null);
          // Same state as before: an error does not unsubscribe anyone.
          return SynchronousObservable.RunAgentLoop<msg>(inbox, state);
        }
        if (message.IsSubscribe)
        {
          Private.Msg<msg>.Subscribe subscribe = (Private.Msg<msg>.Subscribe)message;
          FSharpAsyncReplyChannel<int> item2 = subscribe.item2;
          IObserver<msg> observer = subscribe.item1;
          // The id handed out is the counter's current value; for example, with state (2, {0, 1})
          // the new observer gets 2.
          int nextIndex = state.nextIndex;
          // The reply is sent before the new state is built, yet any message posted after the
          // caller wakes is handled only after this handler returns, so it sees the map that holds
          // this observer.
          item2.Reply(nextIndex);
          // Worked example: from (2, {0 a, 1 b}) subscribing c yields (3, {0 a, 1 b, 2 c}). The
          // counter never goes back, so ids are not reused after unsubscribes; nextIndex + 1 is
          // unchecked and wraps to Int32.MinValue after Int32.MaxValue.
          return SynchronousObservable.RunAgentLoop<msg>(inbox, new SynchronousObservable.Private.State<msg>(nextIndex + 1, state.ObserversMap.Add(nextIndex, observer)));
        }
        if (message.IsUnsubscribe)
        {
          Private.Msg<msg>.Unsubscribe unsubscribe = (Private.Msg<msg>.Unsubscribe)message;
          FSharpAsyncReplyChannel<Unit> item4 = unsubscribe.item2;
          int id = unsubscribe.item1;
          // An unknown or already removed id still gets its reply; Map.Remove returns the map
          // unchanged when the key is absent, so disposing a subscription twice has no further
          // effect.
          item4.Reply(null);
          // The counter is kept as is: removing 0 from (3, {0, 1, 2}) gives (3, {1, 2}), and the
          // next subscriber still gets 3.
          return SynchronousObservable.RunAgentLoop<msg>(inbox, new SynchronousObservable.Private.State<msg>(state.nextIndex, state.ObserversMap.Remove(id)));
        }
        // Stop is the only case that leaves RunAgentLoop; the observer map is dropped and only the
        // counter is carried into the drain loop.
        if (message.IsStop)
        {
          Private.Msg<msg>.Stop stop = (Private.Msg<msg>.Stop)message;
          FSharpAsyncReplyChannel<Unit> item4 = stop.item;
          // Stop does not call OnCompleted on anyone. Observers simply stop receiving events after
          // it.
          item4.Reply(null);
          // Continues with a loop that only answers Subscribe and Unsubscribe, so a late subscriber
          // is not left waiting.
          return SynchronousObservable.DrainAfterStop<msg>(inbox, state.nextIndex);
        }
        // Tag 0: the cast relies on every other tag having been handled above.
        Private.Msg<msg>.Next next = (Private.Msg<msg>.Next)message;
        FSharpAsyncReplyChannel<Unit> replyChannel = next.item2;
        msg value = next.item1;
        // The value is captured once and given to each observer in id order.
        MapModule.Iterate<int, IObserver<msg>>(new SynchronousObservable.OnNextAction<msg>(value), state.ObserversMap);
        replyChannel.Reply(null);
        return SynchronousObservable.RunAgentLoop<msg>(inbox, state);
      }
    }

    /// <summary>
    /// Async body that runs the receive computation within the current activation and hands its
    /// message to the binder, which is how ReceiveLoop joins Receive to MessageHandler.
    /// </summary>
    [Serializable]
    internal sealed class BindAsync<msg> : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<SynchronousObservable.Private.Msg<msg>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<SynchronousObservable.Private.Msg<msg>, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal BindAsync(FSharpAsync<SynchronousObservable.Private.Msg<msg>> computation, FSharpFunc<SynchronousObservable.Private.Msg<msg>, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Once the computation yields a message, Bind continues with the async that the binder
      /// returns for it.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, SynchronousObservable.Private.Msg<msg>>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// One turn of the agent loop, invoked by Delay each time the loop async starts, holding the
    /// inbox and the state for that turn.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveLoop<msg> : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> inbox;

      public SynchronousObservable.Private.State<msg> state;

      [DebuggerNonUserCode]
      internal ReceiveLoop(FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> inbox, SynchronousObservable.Private.State<msg> state)
      {
        this.inbox = inbox;
        this.state = state;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // Receive with no timeout waits as long as the mailbox is empty; nothing is taken from the
        // mailbox until the returned async runs.
        FSharpAsync<SynchronousObservable.Private.Msg<msg>> computation = inbox.Receive(null);
        // A new handler per turn captures this turn's state, which is how state passes from one
        // message to the next without mutation.
        FSharpFunc<SynchronousObservable.Private.Msg<msg>, FSharpAsync<Unit>> binder = new SynchronousObservable.MessageHandler<msg>(inbox, state);
        // The result is receive-then-handle; the handler's returned async becomes the rest of the
        // loop.
        return AsyncPrimitives.MakeAsync<Unit>(new SynchronousObservable.BindAsync<msg>(computation, binder));
      }
    }

    /// <summary>
    /// Builds a Next message from the captured value and the channel PostAndReply creates; a new
    /// instance is made for each call to Next.
    /// </summary>
    [Serializable]
    internal sealed class NextFactory<T0> : FSharpFunc<FSharpAsyncReplyChannel<Unit>, SynchronousObservable.Private.Msg<T0>>
    {
      public T0 msg;

      [DebuggerNonUserCode]
      internal NextFactory(T0 msg)
      {
        this.msg = msg;
      }

      public override SynchronousObservable.Private.Msg<T0> Invoke(FSharpAsyncReplyChannel<Unit> reply)
      {
        return Private.Msg<T0>.NewNext(msg, reply);
      }
    }

    /// <summary>
    /// Same pattern as NextFactory for Error, carrying the exception to pass on.
    /// </summary>
    [Serializable]
    internal sealed class ErrorFactory<msg> :
      FSharpFunc<FSharpAsyncReplyChannel<Unit>, SynchronousObservable.Private.Msg<msg>>
    {
      public Exception error;

      [DebuggerNonUserCode]
      internal ErrorFactory(Exception error)
      {
        this.error = error;
      }

      public override SynchronousObservable.Private.Msg<msg> Invoke(FSharpAsyncReplyChannel<Unit> reply)
      {
        return Private.Msg<msg>.NewError(error, reply);
      }
    }

    /// <summary>
    /// Capture-free, so Complete reuses one shared instance for every call.
    /// </summary>
    [Serializable]
    internal sealed class CompleteFactory<msg> : FSharpFunc<FSharpAsyncReplyChannel<Unit>, SynchronousObservable.Private.Msg<msg>>
    {
      internal static readonly SynchronousObservable.CompleteFactory<msg> Instance = new SynchronousObservable.CompleteFactory<msg>();

      [DebuggerNonUserCode]
      internal CompleteFactory()
      {
      }

      public override SynchronousObservable.Private.Msg<msg> Invoke(FSharpAsyncReplyChannel<Unit> reply)
      {
        return Private.Msg<msg>.NewComplete(reply);
      }
    }

    /// <summary>
    /// Wraps the observer being subscribed; its channel is typed int so the agent can reply with
    /// the assigned id.
    /// </summary>
    [Serializable]
    internal sealed class SubscribeFactory<msg> : FSharpFunc<FSharpAsyncReplyChannel<int>, SynchronousObservable.Private.Msg<msg>>
    {
      public IObserver<msg> obs;

      [DebuggerNonUserCode]
      internal SubscribeFactory(IObserver<msg> obs)
      {
        this.obs = obs;
      }

      public override SynchronousObservable.Private.Msg<msg> Invoke(FSharpAsyncReplyChannel<int> reply)
      {
        return Private.Msg<msg>.NewSubscribe(obs, reply);
      }
    }

    /// <summary>
    /// Carries the id to remove, taken from the Subscription being disposed.
    /// </summary>
    [Serializable]
    internal sealed class UnsubscribeFactory<msg> : FSharpFunc<FSharpAsyncReplyChannel<Unit>, SynchronousObservable.Private.Msg<msg>>
    {
      public int id;

      [DebuggerNonUserCode]
      internal UnsubscribeFactory(int id)
      {
        this.id = id;
      }

      public override SynchronousObservable.Private.Msg<msg> Invoke(FSharpAsyncReplyChannel<Unit> reply)
      {
        return Private.Msg<msg>.NewUnsubscribe(id, reply);
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class Subscription<msg> :
      IDisposable
    {
      /// <summary>
      /// Handle returned from Subscribe; the controller and the id the agent assigned are all it
      /// needs to unsubscribe.
      /// </summary>
      public Controller<msg> __;

      public int id;

      void IDisposable.Dispose()
      {
        // Blocks until the agent has removed the id, so messages handled after that reply no
        // longer reach this observer. Each Dispose posts another Unsubscribe, which the agent
        // answers even if the id is already gone.
        __.agent.PostAndReply<Unit>(new UnsubscribeFactory<msg>(id), null);
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class ObservableSource<msg> :
      IObservable<msg>
    {
      /// <summary>
      /// IObservable view over a controller; it holds only the controller, so all views of one
      /// controller subscribe to the same agent.
      /// </summary>
      public Controller<msg> __;

      IDisposable IObservable<msg>.Subscribe(IObserver<msg> obs)
      {
        // Blocks until the agent registers the observer and answers with its id. An observer
        // subscribed after Stop still gets an id from the drain loop but is never stored, so it
        // receives no events.
        int id = __.agent.PostAndReply<int>(new SubscribeFactory<msg>(obs), null);
        // The id ties the handle to one map entry, so disposing it removes only that entry even
        // when the same observer instance is subscribed twice under two ids.
        return new Subscription<msg>(__, id);
      }
    }

    /// <summary>
    /// Message union, loop state record and their equality and hash helpers, kept off the public
    /// surface.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static class Private
    {
      /// <summary>
      /// Structural hash of a message: the case number seeds the value, then each field's hash is
      /// folded in with shifts and a fixed additive constant, all in unchecked int arithmetic.
      /// </summary>
      internal static int HashMsg<msg>(IEqualityComparer comp, Msg<msg> @this, Unit unitVar)
      {
        int num;
        // Tag selects the case layout; the default arm is Next, tag 0.
        switch (@this.Tag)
        {
          case 1:
          {
            Msg<msg>.Complete complete = (Msg<msg>.Complete)@this;
            num = 1;
            // Worked trace for Complete: num = 1, so (1 << 6) + (1 >> 2) = 64 + 0 = 64, and the
            // result is -1640531527 + (h + 64), where h is the channel's hash; overflow wraps.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, complete.item) + ((num << 6) + (num >> 2)));
            return num;
          }
          case 2:
          {
            Msg<msg>.Error error = (Msg<msg>.Error)@this;
            num = 2;
            // Fields are folded in reverse declaration order, channel first and exception second;
            // the second step starts from the first step's result, not from the tag.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, error.item2) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, error.item1) + ((num << 6) + (num >> 2)));
            return num;
          }
          case 3:
          {
            Msg<msg>.Subscribe subscribe = (Msg<msg>.Subscribe)@this;
            num = 3;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<int>>(comp, subscribe.item2) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IObserver<msg>>(comp, subscribe.item1) + ((num << 6) + (num >> 2)));
            return num;
          }
          case 4:
          {
            Msg<msg>.Unsubscribe unsubscribe = (Msg<msg>.Unsubscribe)@this;
            num = 4;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, unsubscribe.item2) + ((num << 6) + (num >> 2)));
            // The id is used directly as its own hash, with no comparer call.
            num = -1640531527 + (unsubscribe.item1 + ((num << 6) + (num >> 2)));
            return num;
          }
          case 5:
          {
            Msg<msg>.Stop stop = (Msg<msg>.Stop)@this;
            num = 5;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, stop.item) + ((num << 6) + (num >> 2)));
            return num;
          }
          default:
          {
            Msg<msg>.Next next = (Msg<msg>.Next)@this;
            num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, next.item2) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<msg>(comp, next.item1) + ((num << 6) + (num >> 2)));
            return num;
          }
        }
      }

      /// <summary>
      /// Field-by-field equality with a supplied comparer. Precondition: both messages have the
      /// same tag, which Equals(object, IEqualityComparer) checks first; a mismatched pair would
      /// fail the cast to the right-hand case.
      /// </summary>
      internal static bool CompareMsgWithComparer<msg>(Msg<msg> @this, Msg<msg> that, IEqualityComparer comp, Unit unitVar)
      {
        switch (@this.Tag)
        {
          case 1:
          {
            Msg<msg>.Complete left = (Msg<msg>.Complete)@this;
            Msg<msg>.Complete right = (Msg<msg>.Complete)that;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, left.item, right.item);
          }
          case 2:
          {
            Msg<msg>.Error left = (Msg<msg>.Error)@this;
            Msg<msg>.Error right = (Msg<msg>.Error)that;
            // Payload first, channel second; a payload mismatch returns false without comparing
            // channels.
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, left.item1, right.item1))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, left.item2, right.item2);
            }
            return false;
          }
          case 3:
          {
            Msg<msg>.Subscribe left = (Msg<msg>.Subscribe)@this;
            Msg<msg>.Subscribe right = (Msg<msg>.Subscribe)that;
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IObserver<msg>>(comp, left.item1, right.item1))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<int>>(comp, left.item2, right.item2);
            }
            return false;
          }
          case 4:
          {
            Msg<msg>.Unsubscribe left = (Msg<msg>.Unsubscribe)@this;
            Msg<msg>.Unsubscribe right = (Msg<msg>.Unsubscribe)that;
            if (left.item1 == right.item1)
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, left.item2, right.item2);
            }
            return false;
          }
          case 5:
          {
            Msg<msg>.Stop left = (Msg<msg>.Stop)@this;
            Msg<msg>.Stop right = (Msg<msg>.Stop)that;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, left.item, right.item);
          }
          default:
          {
            Msg<msg>.Next left = (Msg<msg>.Next)@this;
            Msg<msg>.Next right = (Msg<msg>.Next)that;
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<msg>(comp, left.item1, right.item1))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, left.item2, right.item2);
            }
            return false;
          }
        }
      }

      /// <summary>
      /// Same shape as CompareMsgWithComparer but uses F#'s equivalence-relation equality, under
      /// which a float NaN payload equals itself; the same-tag precondition is checked by
      /// Equals(Msg).
      /// </summary>
      internal static bool CompareMsg<msg>(Msg<msg> @this, Msg<msg> obj, Unit unitVar)
      {
        switch (@this.Tag)
        {
          case 1:
          {
            Msg<msg>.Complete left = (Msg<msg>.Complete)@this;
            Msg<msg>.Complete right = (Msg<msg>.Complete)obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(left.item, right.item);
          }
          case 2:
          {
            Msg<msg>.Error left = (Msg<msg>.Error)@this;
            Msg<msg>.Error right = (Msg<msg>.Error)obj;
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(left.item1, right.item1))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(left.item2, right.item2);
            }
            return false;
          }
          case 3:
          {
            Msg<msg>.Subscribe left = (Msg<msg>.Subscribe)@this;
            Msg<msg>.Subscribe right = (Msg<msg>.Subscribe)obj;
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IObserver<msg>>(left.item1, right.item1))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<int>>(left.item2, right.item2);
            }
            return false;
          }
          case 4:
          {
            Msg<msg>.Unsubscribe left = (Msg<msg>.Unsubscribe)@this;
            Msg<msg>.Unsubscribe right = (Msg<msg>.Unsubscribe)obj;
            if (left.item1 == right.item1)
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(left.item2, right.item2);
            }
            return false;
          }
          case 5:
          {
            Msg<msg>.Stop left = (Msg<msg>.Stop)@this;
            Msg<msg>.Stop right = (Msg<msg>.Stop)obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(left.item, right.item);
          }
          default:
          {
            Msg<msg>.Next left = (Msg<msg>.Next)@this;
            Msg<msg>.Next right = (Msg<msg>.Next)obj;
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<msg>(left.item1, right.item1))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(left.item2, right.item2);
            }
            return false;
          }
        }
      }

      /// <summary>
      /// Message union: Next 0, Complete 1, Error 2, Subscribe 3, Unsubscribe 4, Stop 5. Every case
      /// carries the reply channel its sender waits on; only Subscribe's channel carries a value,
      /// the new id.
      /// </summary>
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal abstract class Msg<msg> : IEquatable<Private.Msg<msg>>, IStructuralEquatable
      {
        /// <summary>
        /// The case number, fixed by each case class's base call; the Is properties and the
        /// equality and hash helpers all branch on it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerNonUserCode]
        internal Msg(int _tag)
        {
          this._tag = _tag;
        }

        /// <summary>
        /// Case constructors like this one are what the factory closures call; they return the base
        /// type, so the handler tests tags before casting.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static Private.Msg<msg> NewNext(msg item1, FSharpAsyncReplyChannel<Unit> item2)
        {
          return new Private.Msg<msg>.Next(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsNext
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 0;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static Private.Msg<msg> NewComplete(FSharpAsyncReplyChannel<Unit> item)
        {
          return new Private.Msg<msg>.Complete(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsComplete
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 1;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static Private.Msg<msg> NewError(Exception item1, FSharpAsyncReplyChannel<Unit> item2)
        {
          return new Private.Msg<msg>.Error(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsError
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 2;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        internal static Private.Msg<msg> NewSubscribe(IObserver<msg> item1, FSharpAsyncReplyChannel<int> item2)
        {
          return new Private.Msg<msg>.Subscribe(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsSubscribe
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 3;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        internal static Private.Msg<msg> NewUnsubscribe(int item1, FSharpAsyncReplyChannel<Unit> item2)
        {
          return new Private.Msg<msg>.Unsubscribe(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsUnsubscribe
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 4;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        internal static Private.Msg<msg> NewStop(FSharpAsyncReplyChannel<Unit> item)
        {
          return new Private.Msg<msg>.Stop(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStop
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 5;
          }
        }

        /// <summary>
        /// Single source for every Is test and for the tag checks in equality.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
          [DebuggerNonUserCode]
          get
          {
            return _tag;
          }
        }

        /// <summary>
        /// Debugger display text from F# structured formatting; ToString below uses a different
        /// format string over the same value.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SynchronousObservable.Private.Msg<msg>, string>>(new PrintfFormat<FSharpFunc<SynchronousObservable.Private.Msg<msg>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// The %+A structured format prints the case name together with its fields.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SynchronousObservable.Private.Msg<msg>, string>>(new PrintfFormat<FSharpFunc<SynchronousObservable.Private.Msg<msg>, string>, Unit, string, string, Private.Msg<msg>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Delegates to HashMsg with the caller's comparer; GetHashCode() passes F#'s generic
        /// equality comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            return Private.HashMsg<msg>(comp, this, null);
          }
          return 0;
        }

        /// <summary>
        /// Parameterless hash routed through the comparer overload, so both forms give the same
        /// value.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Different tags give false before any field is compared; a non-Msg object also gives
        /// false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            Private.Msg<msg> msg2;
            if ((msg2 = obj as Private.Msg<msg>) != null)
            {
              int tag = _tag;
              int tag2 = msg2._tag;
              if (tag == tag2)
              {
                return Private.CompareMsgWithComparer<msg>(this, msg2, comp, null);
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Typed equality: a null argument gives false, differing tags give false, otherwise
        /// CompareMsg compares the fields of the shared case.
        /// </summary>
        public bool Equals(Private.Msg<msg> obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int tag = _tag;
              int tag2 = obj._tag;
              if (tag == tag2)
              {
                return Private.CompareMsg<msg>(this, obj, null);
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Routes object equality to the typed overload, so Equals(object) and Equals(Msg) agree.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          Private.Msg<msg> msg2;
          if ((msg2 = obj as Private.Msg<msg>) != null)
          {
            return this.Equals(msg2);
          }
          return false;
        }

        /// <summary>
        /// Case 0: the value to deliver and the channel Next waits on.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SynchronousObservable.Private.Msg<>.NextProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Next : Private.Msg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly msg item1;

          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly FSharpAsyncReplyChannel<Unit> item2;

          [DebuggerNonUserCode]
          internal Next(msg item1, FSharpAsyncReplyChannel<Unit> item2) : base(0)
          {
            this.item1 = item1;
            this.item2 = item2;
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
          [DebuggerNonUserCode]
          internal msg Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
          [DebuggerNonUserCode]
          internal FSharpAsyncReplyChannel<Unit> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item2;
            }
          }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SynchronousObservable.Private.Msg<>.CompleteProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Complete : Private.Msg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly FSharpAsyncReplyChannel<Unit> item;

          [DebuggerNonUserCode]
          internal Complete(FSharpAsyncReplyChannel<Unit> item) : base(1)
          {
            this.item = item;
          }

          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          [DebuggerNonUserCode]
          internal FSharpAsyncReplyChannel<Unit> Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item;
            }
          }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SynchronousObservable.Private.Msg<>.ErrorProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Error : Private.Msg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly Exception item1;

          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly FSharpAsyncReplyChannel<Unit> item2;

          [DebuggerNonUserCode]
          internal Error(Exception item1, FSharpAsyncReplyChannel<Unit> item2) : base(2)
          {
            this.item1 = item1;
            this.item2 = item2;
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
          [DebuggerNonUserCode]
          internal Exception Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
          [DebuggerNonUserCode]
          internal FSharpAsyncReplyChannel<Unit> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item2;
            }
          }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SynchronousObservable.Private.Msg<>.SubscribeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Subscribe : Private.Msg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly IObserver<msg> item1;

          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly FSharpAsyncReplyChannel<int> item2;

          [DebuggerNonUserCode]
          internal Subscribe(IObserver<msg> item1, FSharpAsyncReplyChannel<int> item2) : base(3)
          {
            this.item1 = item1;
            this.item2 = item2;
          }

          [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
          [DebuggerNonUserCode]
          internal IObserver<msg> Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
          [DebuggerNonUserCode]
          internal FSharpAsyncReplyChannel<int> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item2;
            }
          }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SynchronousObservable.Private.Msg<>.UnsubscribeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Unsubscribe : Private.Msg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly int item1;

          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly FSharpAsyncReplyChannel<Unit> item2;

          [DebuggerNonUserCode]
          internal Unsubscribe(int item1, FSharpAsyncReplyChannel<Unit> item2) : base(4)
          {
            this.item1 = item1;
            this.item2 = item2;
          }

          [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
          [DebuggerNonUserCode]
          internal int Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
          [DebuggerNonUserCode]
          internal FSharpAsyncReplyChannel<Unit> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item2;
            }
          }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SynchronousObservable.Private.Msg<>.StopProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Stop : Private.Msg<msg>
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly FSharpAsyncReplyChannel<Unit> item;

          [DebuggerNonUserCode]
          internal Stop(FSharpAsyncReplyChannel<Unit> item) : base(5)
          {
            this.item = item;
          }

          [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
          [DebuggerNonUserCode]
          internal FSharpAsyncReplyChannel<Unit> Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this.item;
            }
          }
        }

        /// <summary>
        /// Debugger views: each proxy shows the fields of one case under their Item names while the
        /// raw fields stay hidden.
        /// </summary>
        [SpecialName]
        internal class NextProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal SynchronousObservable.Private.Msg<msg>.Next _obj;

          [DebuggerNonUserCode]
          public NextProxy(SynchronousObservable.Private.Msg<msg>.Next obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
          [DebuggerNonUserCode]
          public msg Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
          [DebuggerNonUserCode]
          public FSharpAsyncReplyChannel<Unit> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item2;
            }
          }
        }

        [SpecialName]
        internal class CompleteProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal SynchronousObservable.Private.Msg<msg>.Complete _obj;

          [DebuggerNonUserCode]
          public CompleteProxy(SynchronousObservable.Private.Msg<msg>.Complete obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          [DebuggerNonUserCode]
          public FSharpAsyncReplyChannel<Unit> Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item;
            }
          }
        }

        [SpecialName]
        internal class ErrorProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal SynchronousObservable.Private.Msg<msg>.Error _obj;

          [DebuggerNonUserCode]
          public ErrorProxy(SynchronousObservable.Private.Msg<msg>.Error obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
          [DebuggerNonUserCode]
          public Exception Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
          [DebuggerNonUserCode]
          public FSharpAsyncReplyChannel<Unit> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item2;
            }
          }
        }

        [SpecialName]
        internal class SubscribeProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal SynchronousObservable.Private.Msg<msg>.Subscribe _obj;

          [DebuggerNonUserCode]
          public SubscribeProxy(SynchronousObservable.Private.Msg<msg>.Subscribe obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
          [DebuggerNonUserCode]
          public IObserver<msg> Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
          [DebuggerNonUserCode]
          public FSharpAsyncReplyChannel<int> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item2;
            }
          }
        }

        [SpecialName]
        internal class UnsubscribeProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal SynchronousObservable.Private.Msg<msg>.Unsubscribe _obj;

          [DebuggerNonUserCode]
          public UnsubscribeProxy(SynchronousObservable.Private.Msg<msg>.Unsubscribe obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
          [DebuggerNonUserCode]
          public int Item1
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item1;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
          [DebuggerNonUserCode]
          public FSharpAsyncReplyChannel<Unit> Item2
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item2;
            }
          }
        }

        [SpecialName]
        internal class StopProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal SynchronousObservable.Private.Msg<msg>.Stop _obj;

          [DebuggerNonUserCode]
          public StopProxy(SynchronousObservable.Private.Msg<msg>.Stop obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
          [DebuggerNonUserCode]
          public FSharpAsyncReplyChannel<Unit> Item
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj.item;
            }
          }
        }
      }

      /// <summary>
      /// Loop state: the next id to hand out and the map from id to observer. The handler never
      /// mutates an instance; each change creates a new one.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class State<msg> : IEquatable<SynchronousObservable.Private.State<msg>>, IStructuralEquatable
      {
        /// <summary>
        /// Greater than every id in the map until it wraps, since ids are taken from this counter
        /// and it only increases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int NextObserverId;

        /// <summary>
        /// Sorted by id, so iteration delivers events in subscription order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<int, IObserver<msg>> ObserversMap;

        /// <summary>
        /// nextIndex is what the handler reads; it returns the same value as NextObserverId.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int nextIndex
        {
          get
          {
            return this.NextObserverId;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal FSharpMap<int, IObserver<msg>> observers
        {
          get
          {
            return this.ObserversMap;
          }
        }

        /// <summary>
        /// Counter first and map second, matching the field positions in the mapping attributes.
        /// </summary>
        internal State(int nextIndex, FSharpMap<int, IObserver<msg>> observers)
        {
          this.NextObserverId = nextIndex;
          this.ObserversMap = observers;
        }

        /// <summary>
        /// Structured %+A text of the record, listing the counter and the observer map.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SynchronousObservable.Private.State<msg>, string>>(new PrintfFormat<FSharpFunc<SynchronousObservable.Private.State<msg>, string>, Unit, string, string, Private.State<msg>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the map first and the counter second, starting from 0; with num = 0 both shift
        /// terms are 0, so the first step is just -1640531527 plus the map's hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<int, IObserver<msg>>>(comp, ObserversMap) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (NextObserverId + ((num << 6) + (num >> 2)));
            return num;
          }
          return 0;
        }

        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-based equality: counters first, then the maps through the comparer; a non-State
        /// argument gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            SynchronousObservable.Private.State<msg> state;
            if ((state = obj as SynchronousObservable.Private.State<msg>) != null)
            {
              // The map comparison runs only when the counters match.
              if (NextObserverId == state.NextObserverId)
              {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<int, IObserver<msg>>>(comp, ObserversMap, state.ObserversMap);
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Typed version using equivalence-relation equality for the maps; a null argument gives
        /// false.
        /// </summary>
        public bool Equals(SynchronousObservable.Private.State<msg> obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              if (NextObserverId == obj.NextObserverId)
              {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<int, IObserver<msg>>>(ObserversMap, obj.ObserversMap);
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Routes object equality to the typed overload, so both Equals forms agree.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          SynchronousObservable.Private.State<msg> state;
          if ((state = (obj as SynchronousObservable.Private.State<msg>)) != null)
          {
            return this.Equals(state);
          }
          return false;
        }
      }
    }

    /// <summary>
    /// Wraps one turn of the loop in Delay, so calling this only describes the next turn; the
    /// receive happens when the mailbox runs the returned async. Handlers return this as their
    /// continuation, which keeps the loop going one message at a time.
    /// </summary>
    internal static FSharpAsync<Unit> RunAgentLoop<msg>(FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> inbox, SynchronousObservable.Private.State<msg> state)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SynchronousObservable.ReceiveLoop<msg>(inbox, state));
    }

    /// <summary>
    /// The loop after Stop: Subscribe gets a fresh id and Unsubscribe its reply, everything else is
    /// dropped; no observer is kept or called.
    /// </summary>
    internal static FSharpAsync<Unit> DrainAfterStop<msg>(FSharpMailboxProcessor<SynchronousObservable.Private.Msg<msg>> inbox, int nextIndex)
    {
      // Receive and the continuation are joined with Bind; each message leads to another call of
      // this method, so the drain loop does not end while the agent runs.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(inbox.Receive(null), FSharpFunc<SynchronousObservable.Private.Msg<msg>, FSharpAsync<Unit>>.FromConverter(message =>
      {
        if (message.IsSubscribe)
        {
          ((Private.Msg<msg>.Subscribe)message).item2.Reply(nextIndex);
          // Late ids continue the live loop's numbering: with nextIndex 3 at Stop, two late
          // subscribers get 3 and 4.
          return SynchronousObservable.DrainAfterStop<msg>(inbox, nextIndex + 1);
        }
        if (message.IsUnsubscribe)
        {
          ((Private.Msg<msg>.Unsubscribe)message).item2.Reply(null);
        }
        // Unsubscribe continues with the same counter, since nothing is removed; the other message
        // kinds reach here too and also keep the counter.
        return SynchronousObservable.DrainAfterStop<msg>(inbox, nextIndex);
      }));
    }
  }
}
