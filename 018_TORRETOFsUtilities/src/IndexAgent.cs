/*
 * Hands out unique, increasing ulong ids from an F# mailbox agent. makeIndexAgent starts one agent
 * and returns a function. Each call to that function posts a reply channel and blocks until the
 * agent answers. The agent replies with its current id and loops with the id plus one. Because the
 * mailbox handles one message at a time, concurrent callers never receive the same id from one
 * agent.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using FSharpAsync = Microsoft.FSharp.Control.FSharpAsync;

namespace TORRETO.FsUtilities {
  public static class IndexAgent {
    /// <summary>
    /// Builds one step of the agent loop for the given counter value, wrapped in Delay so the
    /// receive is not set up until the async actually runs.
    /// </summary>
    internal static FSharpAsync<a> AgentLoop<a>(FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> inbox, ulong nextId) {
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<a>(new ReceiveThenReply<a>(inbox, nextId));
    }

    /// <summary>
    /// Each call starts a separate agent whose counter begins at 0, so ids are unique only per
    /// returned function; e.g. the first three calls yield 0, 1, 2.
    /// </summary>
    public static FSharpFunc<Microsoft.FSharp.Core.Unit, ulong> makeIndexAgent() {
      // The null cancellation token leaves the agent running with no way to cancel it from here.
      FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> indexAgent = FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>>.Start(AgentStart.Instance, null);
      return new NextIdProvider(indexAgent);
    }

    /// <summary>
    /// The agent body: enters the loop with the counter at 0.
    /// </summary>
    internal sealed class AgentStart : FSharpFunc<FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>>, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
      internal static readonly AgentStart Instance = new AgentStart();

      internal AgentStart() {
      }

      public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> inbox) {
        return IndexAgent.AgentLoop<Microsoft.FSharp.Core.Unit>(inbox, (ulong)0);
      }
    }

    /// <summary>
    /// PostAndReply builds its message from the reply channel; returning the channel unchanged
    /// makes the channel itself the message the agent receives.
    /// </summary>
    internal sealed class ReplyChannelIdentity : FSharpFunc<FSharpAsyncReplyChannel<ulong>, FSharpAsyncReplyChannel<ulong>> {
      internal static readonly ReplyChannelIdentity IdentityInstance = new ReplyChannelIdentity();

      internal ReplyChannelIdentity() {
      }

      public override FSharpAsyncReplyChannel<ulong> Invoke(FSharpAsyncReplyChannel<ulong> x) {
        return x;
      }
    }

    internal sealed class NextIdProvider : FSharpFunc<Microsoft.FSharp.Core.Unit, ulong> {
      public FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> indexAgent;

      internal NextIdProvider(FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> indexAgent) {
        this.indexAgent = indexAgent;
      }

      public override ulong Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        // Blocks the calling thread until the agent replies; the null timeout leaves
        // PostAndReply's default timeout in place.
        return indexAgent.PostAndReply<ulong>(ReplyChannelIdentity.IdentityInstance, null);
      }
    }

    /// <summary>
    /// The continuation after a message arrives. It holds the counter value captured for this loop
    /// step.
    /// </summary>
    internal sealed class ReplyWithNextId<a> : FSharpFunc<FSharpAsyncReplyChannel<ulong>, FSharpAsync<a>> {
      public FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> inbox;
      public ulong nextId;

      internal ReplyWithNextId(FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> inbox, ulong nextId) {
        this.inbox = inbox;
        this.nextId = nextId;
      }

      public override FSharpAsync<a> Invoke(FSharpAsyncReplyChannel<ulong> x) {
        // Answers before recursing, so the caller gets the value this step holds, not the
        // incremented one.
        x.Reply(nextId);
        // The counter lives only in this argument, not in shared mutable state. In an unchecked
        // context, ulong.MaxValue + 1 wraps to 0.
        return IndexAgent.AgentLoop<a>(inbox, nextId + 1ul);
      }
    }

    /// <summary>
    /// Sequences the receive with the reply continuation, like a let! binding.
    /// </summary>
    internal sealed class BindReply<a> : FSharpFunc<AsyncActivation<a>, AsyncReturn> {
      public FSharpAsync<FSharpAsyncReplyChannel<ulong>> computation;
      public FSharpFunc<FSharpAsyncReplyChannel<ulong>, FSharpAsync<a>> binder;

      internal BindReply(FSharpAsync<FSharpAsyncReplyChannel<ulong>> computation, FSharpFunc<FSharpAsyncReplyChannel<ulong>, FSharpAsync<a>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<a> ctxt) {
        return AsyncPrimitives.Bind<a, FSharpAsyncReplyChannel<ulong>>(ctxt, computation, binder);
      }
    }

    internal sealed class ReceiveThenReply<a> : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<a>> {
      public FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> inbox;
      public ulong nextId;

      internal ReceiveThenReply(FSharpMailboxProcessor<FSharpAsyncReplyChannel<ulong>> inbox, ulong nextId) {
        this.inbox = inbox;
        this.nextId = nextId;
      }

      public override FSharpAsync<a> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        // Waits with the default timeout for the next posted reply channel.
        FSharpAsync<FSharpAsyncReplyChannel<ulong>> received = inbox.Receive(null);
        FSharpFunc<FSharpAsyncReplyChannel<ulong>, FSharpAsync<a>> reply = new ReplyWithNextId<a>(inbox, nextId);
        return AsyncPrimitives.MakeAsync<a>(new BindReply<a>(received, reply));
      }
    }
  }
}
