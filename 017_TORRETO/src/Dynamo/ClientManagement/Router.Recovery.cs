/*
 * Handles the client Router's recovery phase. RecoveryStart seeds a RecoveryState with next index
 * 1, no current workflow and a Normal DLS angle, then hands it to ajo. RecoveryReceive handles
 * each replayed message: Evt cases fold into a new RecoveryState that is passed back to ajo. A
 * successful replay resumes any workflow left started and continues through ajh with an Init
 * state. A persistence error or a replayed Stopped event returns the Stop effect, and commands
 * that arrive meanwhile are logged and dropped.
 */
using System;
using System.Diagnostics;
using Akka.Actor;
using Akka.Event;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement
{
  using Parameters = Types.Parameters;

  internal static partial class Router
  {
    /// <summary>
    /// Receive function for one recovery step. Invoke never reassigns the captured state; each
    /// event that changes state builds a new RecoveryState and returns ajo's result for it.
    /// </summary>
    [Serializable]
    internal sealed class RecoveryReceive : FSharpFunc<object, Akkling.Actors.Effect<object>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IActorRefFactory parent;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int clientId;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Parameters ps;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Akkling.ActorRefs.IActorRef<WorkflowManager.Cmd> workflow;
      public FSharpFunc<ClientMsg, Unit> initDispatch;
      public Akkling.Persistence.Eventsourced<object> ctx;
      public Private.RecoveryState state;

      [DebuggerNonUserCode]
      internal RecoveryReceive(IActorRefFactory parent, int clientId, Parameters ps, Akkling.ActorRefs.IActorRef<WorkflowManager.Cmd> workflow, FSharpFunc<ClientMsg, Unit> initDispatch, Akkling.Persistence.Eventsourced<object> ctx, Private.RecoveryState state)
      {
        this.parent = parent;
        this.clientId = clientId;
        this.ps = ps;
        this.workflow = workflow;
        this.initDispatch = initDispatch;
        this.ctx = ctx;
        this.state = state;
      }

      public override Akkling.Actors.Effect<object> Invoke(object msg)
      {
        var matched = msg;
        Private.Evt evt = matched as Private.Evt;
        Private.Evt matched_1;
        int _code;
        string _path;
        DlsAngle item;
        if (evt != null)
        {
          matched_1 = evt;
          switch (matched_1.Tag)
          {
            // A replayed test request calls aiq and leaves the recovery state unchanged.
            case 1:
              {
                var evt_1 = (Private.Evt.TestRequestReceived)matched_1;
                _path = evt_1._path;
                _code = evt_1._code;
                aiq(parent, clientId, ctx, _code, _path);
                return Akkling.Actors.ActorEffect<object>.Ignore;
              }
            case 2:
              {
                var evt_2 = (Private.Evt.UpdateLastUsedDlsAngle)matched_1;
                item = evt_2.item;
                // Only the angle changes; the index and the current workflow carry over.
                var newState = new Private.RecoveryState(state.nextWorkflowIndex, state.currentWorkflow, item);
                return ajo(parent, clientId, ps, workflow, initDispatch, ctx, newState);
              }
            case 3:
              {
                var evt_3 = (Private.Evt.WorkflowStarted)matched_1;
                var info = evt_3.item;
                // Starting a workflow advances the index and records it as current: next index 1
                // becomes 2, and this info is held until a WorkflowFinished arrives.
                var newState_1 = new Private.RecoveryState(state.nextWorkflowIndex + 1, FSharpOption<Private.WorkflowInfo>.Some(info), state.lastDlsAngle);
                return ajo(parent, clientId, ps, workflow, initDispatch, ctx, newState_1);
              }
            case 4:
              {
                // Passing null gives the FSharpOption None, so a finished workflow clears the
                // current one while keeping the index.
                return ajo(parent, clientId, ps, workflow, initDispatch, ctx, new Private.RecoveryState(state.nextWorkflowIndex, null, state.lastDlsAngle));
              }
            default:
              {
                // Tag 0, Stopped, lands here and ends recovery with the Stop effect.
                return Akkling.Actors.ActorEffect<object>.Stop;
              }
          }
        }

        FSharpOption<Akkling.Persistence.PersistentLifecycleEvent> matchValue = Akkling.Persistence.Patterns.__n0e05521cc58e6dd7c8f1ec68(msg);
        // Reached once replay is complete, when the state reflects every replayed event.
        if (matchValue != null && matchValue.Value.IsReplaySucceed)
        {
          var log = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Replay succeeded: next workflow %P()", new object[]
    {
      state.nextWorkflowIndex
    }, null));
          ctx.Log.Value.Log(LogLevel.DebugLevel, log);
          var state_1 = state;
          var matchValue_1 = state_1.currentWorkflow;
          // A workflow that replay left started but never finished goes to aiv with its id and
          // request, before the handler leaves recovery.
          if (matchValue_1 != null)
          {
            var info = matchValue_1.Value;
            var upd = aiv(clientId, workflow, ctx, info.id, info.request);
          }

          // Leaves recovery through ajh, seeding the Init state with the replayed next index.
          return ajh(parent, clientId, ps, workflow, ctx, Private.State.Init(state.nextWorkflowIndex, initDispatch));
        }

        var persistenceError = PersistenceError.__na466c1886c6adcd87dfd251c(ctx.System, msg);
        if (persistenceError != null)
        {
          return Akkling.Actors.ActorEffect<object>.Stop;
        }

        Cmd cmd = matched as Cmd;
        Cmd matched_2;
        if (cmd != null)
        {
          matched_2 = cmd;
          var log_1 = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("Got cmd during recovery (ignoring): %P()", new object[]
    {
      matched_2.GetType().Name
    }, null));
          // Returns Ignore, so the command is dropped here rather than queued.
          ctx.Log.Value.Log(LogLevel.ErrorLevel, log_1);
          return Akkling.Actors.ActorEffect<object>.Ignore;
        }

        // Other lifecycle signals and any unknown messages are ignored without changing state.
        return Akkling.Actors.ActorEffect<object>.Ignore;
      }
    }

    [Serializable]
    internal sealed class RecoveryStart : FSharpFunc<Akkling.Persistence.Eventsourced<object>, Akkling.Actors.Effect<object>>
    {
      public IActorRefFactory parent;
      public int clientId;
      public Parameters ps;
      public Akkling.ActorRefs.IActorRef<WorkflowManager.Cmd> workflow;
      public FSharpFunc<ClientMsg, Unit> initDispatch;

      [DebuggerNonUserCode]
      internal RecoveryStart(IActorRefFactory parent, int clientId, Parameters ps, Akkling.ActorRefs.IActorRef<WorkflowManager.Cmd> workflow, FSharpFunc<ClientMsg, Unit> initDispatch)
      {
        this.parent = parent;
        this.clientId = clientId;
        this.ps = ps;
        this.workflow = workflow;
        this.initDispatch = initDispatch;
      }

      public override Akkling.Actors.Effect<object> Invoke(Akkling.Persistence.Eventsourced<object> ctx)
      {
        // Recovery always begins from index 1, no current workflow and a Normal angle; replayed
        // events then adjust this state.
        var state = new Private.RecoveryState(1, null, DlsAngle.Normal);
        return ajo(parent, clientId, ps, workflow, initDispatch, ctx, state);
      }
    }
  }
}
