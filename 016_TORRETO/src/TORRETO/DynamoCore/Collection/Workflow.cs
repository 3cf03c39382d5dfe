/*
 * Reads the instrument's temperature lock flag as one step of an event-sourced WAkka workflow.
 * getTemperatureLockState gets the running actor's own reference, and SubscribeToState subscribes
 * it to StateUpdate messages through ctx.bgu. ReceiveTemperatureState then waits up to 10 seconds
 * for an update that carries a temperature state. ToLockResult and getLockState turn that update
 * into Ok of its Locked flag or a StateMissingError, and the result is persisted before
 * HandleLockResult acts on it. On error the workflow sends WorkflowError to ctx.bgo and stops;
 * otherwise it yields the bool.
 */
using System;
namespace TORRETO.DynamoCore.Collection
{
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class GetTemperatureLockState
  {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static NLog.Logger log
    {
      get
      {
        return global::StartupCode.DynamoCore.Collection.GetTemperatureLockState._createLogValue;
      }
    }
    /// <summary>
    /// Pulls the temperature state out of update.state with getTemperatureState. None becomes Error
    /// StateMissingError "Unable to get temperature state", and Some becomes Ok of its Locked flag.
    /// For example, a state whose temperature state has Locked = true yields Ok true.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType> getLockState(global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update)
    {
      global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState, WorkflowTypes.WorkflowErrorType> FSharpResult = global::FsToolkit.ErrorHandling.Result.requireSome<WorkflowTypes.WorkflowErrorType, global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("Unable to get temperature state"), global::TORRETO.DynamoCore.Instrument.State.State.getTemperatureState.Invoke(update.state));
      // Tag 0 is Ok, and its empty branch falls through to read ResultValue below. Tag 1 returns
      // the same error, re-typed from a Result over ITemperatureState to a Result over bool.
      if (FSharpResult.Tag == 0)
      {
      }
      else
      {
        return global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>.NewError(FSharpResult.ErrorValue);
      }
      global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState tempState = FSharpResult.ResultValue;
      return global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>.NewOk(tempState.Locked);
    }
    /// <summary>
    /// Entry point of the step. bindBase takes the continuation first and the action second, so
    /// getActor runs first and its self reference is handed to SubscribeToState. The resulting
    /// action yields the lock flag, or ends the workflow through StopAction on error.
    /// </summary>
    internal static global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>> getTemperatureLockState<wfResult, a>(WorkflowTypes.Context<wfResult> ctx)
    {
      return global::WAkka.Common.CommonActions.bindBase<global::Akkling.ActorRefs.IActorRef<object>, bool, global::WAkka.EventSourced.EventSourcedExtra<a>>(new global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.SubscribeToState<wfResult, a>(ctx), global::WAkka.Common.CommonActions.getActor<object, global::WAkka.EventSourced.EventSourcedExtra<a>>());
    }
    [global::System.SerializableAttribute]
    internal sealed class StopAction<a> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StopAction()
      {
      }
      public override global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>> Invoke(global::Microsoft.FSharp.Core.Unit _arg7)
      {
        return global::WAkka.Common.CommonActions.stop<bool, global::WAkka.EventSourced.EventSourcedExtra<a>>();
      }
      internal static readonly global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.StopAction<a> instance = new global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.StopAction<a>();
    }
    [global::System.SerializableAttribute]
    internal sealed class HandleLockResult<wfResult, a> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal HandleLockResult(WorkflowTypes.Context<wfResult> ctx)
      {
        this.ctx = ctx;
      }
      public override global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>> Invoke(global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType> isLocked)
      {
        // Tag 1 is Error. Ok takes the else branch and returns the flag at once.
        if (isLocked.Tag == 1)
        {
        }
        else
        {
          return global::WAkka.EventSourced.actor.Return<bool, global::WAkka.EventSourced.EventSourcedExtra<a>>(isLocked.ResultValue);
        }
        WorkflowTypes.WorkflowErrorType err = isLocked.ErrorValue;
        // The send is the action and StopAction is its continuation, so the WorkflowError event
        // carrying err is sent to ctx.bgo before the actor stops.
        return global::WAkka.Common.CommonActions.bindBase<global::Microsoft.FSharp.Core.Unit, bool, global::WAkka.EventSourced.EventSourcedExtra<a>>(global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.StopAction<a>.instance, global::WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, global::WAkka.EventSourced.EventSourcedExtra<a>>(this.ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(err)));
      }
      public WorkflowTypes.Context<wfResult> ctx;
    }
    [global::System.SerializableAttribute]
    internal sealed class HasTemperatureState : global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal HasTemperatureState()
      {
      }
      public override bool Invoke(global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update)
      {
        var tempState = global::TORRETO.DynamoCore.Instrument.State.State.getTemperatureState.Invoke(update.state);
        return !object.ReferenceEquals(tempState, null);
      }
      internal static readonly global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.HasTemperatureState instance = new global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.HasTemperatureState();
    }
    [global::System.SerializableAttribute]
    internal sealed class ToLockResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, global::WAkka.Simple.SimpleExtra>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ToLockResult()
      {
      }
      public override global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, global::WAkka.Simple.SimpleExtra> Invoke(global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> msg)
      {
        global::WAkka.Simple.ActorBuilder builder = global::WAkka.Simple.actor;
        global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate, WorkflowTypes.WorkflowErrorType> FSharpResult = global::FsToolkit.ErrorHandling.Result.requireSome<WorkflowTypes.WorkflowErrorType, global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("Unable to get temperature state"), msg);
        global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType> returnedValue;
        if (FSharpResult.Tag == 0)
        {
          returnedValue = global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.getLockState(FSharpResult.ResultValue);
        }
        else
        {
          returnedValue = global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>.NewError(FSharpResult.ErrorValue);
        }
        // The result is wrapped with Return because persistSimple expects a simple-actor action,
        // not a plain value.
        return builder.Return<global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, global::WAkka.Simple.SimpleExtra>(returnedValue);
      }
      internal static readonly global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.ToLockResult instance = new global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.ToLockResult();
    }
    [global::System.SerializableAttribute]
    internal sealed class ReceiveTemperatureState<wfResult, a> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReceiveTemperatureState(WorkflowTypes.Context<wfResult> ctx)
      {
        this.ctx = ctx;
      }
      public override global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>> Invoke(global::Microsoft.FSharp.Core.Unit _arg2)
      {
        global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.HandleLockResult<wfResult, a> getTemperatureStateLockState = new global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.HandleLockResult<wfResult, a>(this.ctx);
        global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate, bool> predicate = global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.HasTemperatureState.instance;
        // Read this inside-out. FilterOnly waits up to 10 seconds for a StateUpdate that passes
        // HasTemperatureState, with no strategy given for other messages. ToLockResult maps the
        // received option, and persistSimple records the resulting Result as an event of the
        // event-sourced actor. HandleLockResult then acts on it. The stored event holds only the
        // bool or the error, not the whole update.
        return global::WAkka.Common.CommonActions.bindBase<global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, bool, global::WAkka.EventSourced.EventSourcedExtra<a>>(getTemperatureStateLockState, global::WAkka.EventSourced.Actions.persistSimple<global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, a>(global::WAkka.Common.CommonActions.bindBase<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, global::Microsoft.FSharp.Core.FSharpResult<bool, WorkflowTypes.WorkflowErrorType>, global::WAkka.Simple.SimpleExtra>(global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.ToLockResult.instance, global::WAkka.Simple.Actions.Receive.FilterOnly<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(global::System.TimeSpan.FromSeconds(10.0), predicate, (global::Microsoft.FSharp.Core.FSharpOption<global::WAkka.Simple.Actions.IOtherMsgStrategy>)null))));
      }
      public WorkflowTypes.Context<wfResult> ctx;
    }
    [global::System.SerializableAttribute]
    internal sealed class SubscribeToState<wfResult, a> : global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<object>, global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SubscribeToState(WorkflowTypes.Context<wfResult> ctx)
      {
        this.ctx = ctx;
      }
      public override global::WAkka.Common.CommonActions.ActionBase<bool, global::WAkka.EventSourced.EventSourcedExtra<a>> Invoke(global::Akkling.ActorRefs.IActorRef<object> self)
      {
        global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.log.Info("Starting get temperature lock state");
        // Retype narrows self to IActorRef<StateUpdate>, the subscriber type Subscribe expects.
        // The Subscribe message is sent to ctx.bgu before ReceiveTemperatureState starts waiting.
        return global::WAkka.Common.CommonActions.bindBase<global::Microsoft.FSharp.Core.Unit, bool, global::WAkka.EventSourced.EventSourcedExtra<a>>(new global::TORRETO.DynamoCore.Collection.GetTemperatureLockState.ReceiveTemperatureState<wfResult, a>(this.ctx), global::WAkka.Common.CommonActions.send<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, global::WAkka.EventSourced.EventSourcedExtra<a>>(this.ctx.bgu, global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>.NewSubscribe(self.Retype<global::TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>())));
      }
      public WorkflowTypes.Context<wfResult> ctx;
    }
  }
}
namespace StartupCode.DynamoCore.Collection
{
  static class GetTemperatureLockState
  {
    /// <summary>
    /// Logger shared by the module's log property, assigned exactly once when this class is first
    /// used.
    /// </summary>
    internal static readonly NLog.Logger _createLogValue;
    static GetTemperatureLockState()
    {
      // The logger name is the module's full name, so logging rules can target this step by that
      // name.
      _createLogValue = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.GetTemperatureLockState");
    }
  }
}
