/*
 * Turns the way a conductivity workflow ended into a ConductivityMsg for a receiving actor, and
 * holds the small function objects that connect workflow steps to that mapping. A static holder
 * keeps one named NLog logger, which the module's log property hands out. TerminationHandler sends
 * each WorkflowTerminatedEvent through workflowToConductivity. GotConductivity wraps a finished
 * ConductivityResult as a message. CancelledHandler turns a unit result into the cancelled event.
 * The two adapters build a WorkflowActionsImpl from a workflow Context and pass it to an inner
 * curried function. ConductivityWorkflowBody and CalculationStep carry captured values: the
 * parameters, the receiver and the parent actor factory.
 */
namespace TORRETO.DynamoCore.Collection.Startup {
using System.Diagnostics;
using System.Reflection;
using Microsoft.FSharp.Core;


/// <summary>
/// Static holder for state that the module reads through properties: the shared logger and an int
/// counter that starts at 0.
/// </summary>
internal static class ConductivityWorkflow
{
	/// <summary>
	/// The logger is created once, when the type is initialised, under a fixed name, so all output
	/// from this module can be filtered by that one name.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly global::NLog.Logger logger = global::NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.ConductivityWorkflow");


	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static int init = 0;
}
}
namespace TORRETO.DynamoCore.Collection {
using System;
using System.Diagnostics;
using Akkling;
using static Akkling.ActorRefs;
using Akkling.Persistence;
using Akka;
using Akka.Actor;
using WAkka;
using WAkka.Common;
using static WAkka.EventSourced;
using Akka.Persistence;
using Microsoft.FSharp.Core;
using NLog;


[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class ConductivityWorkflow
{
	/// <summary>
	/// Returns the same shared logger on each call, so code in the module never creates its own
	/// logger.
	/// </summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
	internal static global::NLog.Logger log
	{
		get
		{
			return global::TORRETO.DynamoCore.Collection.Startup.ConductivityWorkflow.logger;
		}
	}

	/// <summary>
	/// Cancellation becomes a Cancelled failure. Each error case becomes a failure picked by the
	/// error's Tag. Any other termination is reported as FinishedConductivity, with no payload.
	/// </summary>
	internal static ConductivityTypes.ConductivityMsg workflowToConductivity(WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult> wfTermEvent)
	{
		WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult> terminated = wfTermEvent;
		if (terminated is WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult>._WorkflowCancelled)
		{
			return ConductivityTypes.ConductivityMsg.NewFailure(ConductivityTypes.ConductivityError.Cancelled);
		}
		// Reached only when the event is not a cancellation. A non-error event is taken to be a
		// successful finish.
		if (!(terminated is WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult>.WorkflowError failed))
		{
			return ConductivityTypes.ConductivityMsg.FinishedConductivity;
		}
		WorkflowTypes.WorkflowErrorType error = failed.item;
		// Only five tags get a specific error. For example, a tag of 5 yields Failure(DoorOpen)
		// and a tag of 12 yields Failure(LockoutFailed).
		switch (error.Tag)
		{
			case 2:
				return ConductivityTypes.ConductivityMsg.NewFailure(ConductivityTypes.ConductivityError.StateSetError);
			case 6:
				return ConductivityTypes.ConductivityMsg.NewFailure(ConductivityTypes.ConductivityError.StateChangedError);
			case 5:
				return ConductivityTypes.ConductivityMsg.NewFailure(ConductivityTypes.ConductivityError.DoorOpen);
			case 12:
				return ConductivityTypes.ConductivityMsg.NewFailure(ConductivityTypes.ConductivityError.LockoutFailed);
			case 10:
				// Only tag 10 carries explanatory text, so the receiver can tell a calculation
				// input mismatch apart from the generic failure.
				return ConductivityTypes.ConductivityMsg.NewFailure(ConductivityTypes.ConductivityError.NewWorkflowError("Received unexpected collection data type while running calculations."));
			// Every tag not listed above, including 0, falls through to the same generic "Workflow
			// failed" text, so those causes look alike to the receiver.
			default:
				return ConductivityTypes.ConductivityMsg.NewFailure(ConductivityTypes.ConductivityError.NewWorkflowError("Workflow failed"));
		}
	}

	[global::System.Serializable]
	internal sealed partial class ConductivityWorkflowBody : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<WorkflowActions.IWorkflowActions, global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData>, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>
	{
		/// <summary>
		/// Captured when the closure is built, so each workflow instance uses the parameters and
		/// receiver it was started with.
		/// </summary>
		public ConductivityTypes.ConductivityParameters parameters;
		/// <summary>
		/// The actor that should receive the ConductivityMsg results of this workflow.
		/// </summary>
		public global::Akkling.ActorRefs.IActorRef<ConductivityTypes.ConductivityMsg> recv;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ConductivityWorkflowBody(ConductivityTypes.ConductivityParameters parameters, global::Akkling.ActorRefs.IActorRef<ConductivityTypes.ConductivityMsg> recv)
		{
			this.parameters = parameters;
			this.recv = recv;
		}

	}

	[global::System.Serializable]
	internal sealed partial class ConductivityWorkflowAdapter : global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.Context<ConductivityTypes.ConductivityResult>, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData>, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>>
	{
		/// <summary>
		/// The inner curried function takes the actions interface first and the WorkflowData actor
		/// ref second; the adapter supplies the first argument.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public global::Microsoft.FSharp.Core.FSharpFunc<WorkflowActions.IWorkflowActions, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData>, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>> func2;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ConductivityWorkflowAdapter(global::Microsoft.FSharp.Core.FSharpFunc<WorkflowActions.IWorkflowActions, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData>, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>> func2)
		{
			this.func2 = func2;
		}

	}

	/// <summary>
	/// Stateless, so one shared Instance is enough; it turns a ConductivityResult into a
	/// GotConductivity message.
	/// </summary>
	[global::System.Serializable]
	internal sealed class GotConductivity : global::Microsoft.FSharp.Core.FSharpFunc<ConductivityTypes.ConductivityResult, ConductivityTypes.ConductivityMsg>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal GotConductivity()
		{
		}
		public override ConductivityTypes.ConductivityMsg Invoke(ConductivityTypes.ConductivityResult arg0)
		{
			return ConductivityTypes.ConductivityMsg.NewGotConductivity(arg0);
		}
		/// <summary>
		/// Reusing this single instance avoids allocating a new function object at each use.
		/// </summary>
		internal static readonly global::TORRETO.DynamoCore.Collection.ConductivityWorkflow.GotConductivity Instance = new global::TORRETO.DynamoCore.Collection.ConductivityWorkflow.GotConductivity();
	}

	/// <summary>
	/// Thin wrapper that lets workflowToConductivity be passed wherever an F# function from a
	/// termination event to a message is expected.
	/// </summary>
	[global::System.Serializable]
	internal sealed class TerminationHandler : global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult>, ConductivityTypes.ConductivityMsg>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal TerminationHandler()
		{
		}
		public override ConductivityTypes.ConductivityMsg Invoke(WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult> wfTermEvent)
		{
			return global::TORRETO.DynamoCore.Collection.ConductivityWorkflow.workflowToConductivity(wfTermEvent);
		}
		internal static readonly global::TORRETO.DynamoCore.Collection.ConductivityWorkflow.TerminationHandler Instance = new global::TORRETO.DynamoCore.Collection.ConductivityWorkflow.TerminationHandler();
	}

	[global::System.Serializable]
	internal sealed partial class CalculationStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<WorkflowActions.IWorkflowActions, WorkflowTypes.CollectionData, global::WAkka.Common.CommonActions.ActionBase<ConductivityTypes.ConductivityResult, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>
	{
		/// <summary>
		/// Actor factory captured for the calculation step; the step is built around this parent.
		/// </summary>
		public global::Akka.Actor.IActorRefFactory parent;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal CalculationStep(global::Akka.Actor.IActorRefFactory parent)
		{
			this.parent = parent;
		}

	}

	/// <summary>
	/// Lets a step written against IWorkflowActions be called with a raw Context. Invoke wraps the
	/// Context and returns a function still waiting for the CollectionData.
	/// </summary>
	[global::System.Serializable]
	internal sealed class CalculationStepAdapter : global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.Context<ConductivityTypes.ConductivityResult>, global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.CollectionData, global::WAkka.Common.CommonActions.ActionBase<ConductivityTypes.ConductivityResult, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public global::Microsoft.FSharp.Core.FSharpFunc<WorkflowActions.IWorkflowActions, global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.CollectionData, global::WAkka.Common.CommonActions.ActionBase<ConductivityTypes.ConductivityResult, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>> func2;
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal CalculationStepAdapter(global::Microsoft.FSharp.Core.FSharpFunc<WorkflowActions.IWorkflowActions, global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.CollectionData, global::WAkka.Common.CommonActions.ActionBase<ConductivityTypes.ConductivityResult, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>> func2)
		{
			this.func2 = func2;
		}
		public override global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.CollectionData, global::WAkka.Common.CommonActions.ActionBase<ConductivityTypes.ConductivityResult, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>> Invoke(WorkflowTypes.Context<ConductivityTypes.ConductivityResult> x)
		{
			// A new WorkflowActionsImpl is built around the given Context on each call, so every
			// invocation works on the Context passed to it.
			return func2.Invoke(new WorkflowActions.WorkflowActionsImpl<ConductivityTypes.ConductivityResult>(x));
		}
	}

	/// <summary>
	/// Ignores its unit input and always yields WorkflowCancelled. workflowToConductivity then maps
	/// that event to a Cancelled failure.
	/// </summary>
	[global::System.Serializable]
	internal sealed class CancelledHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal CancelledHandler()
		{
		}
		public override WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult> Invoke(global::Microsoft.FSharp.Core.Unit _res)
		{
			return WorkflowTypes.WorkflowTerminatedEvent<ConductivityTypes.ConductivityResult>.WorkflowCancelled;
		}
		internal static readonly global::TORRETO.DynamoCore.Collection.ConductivityWorkflow.CancelledHandler Instance = new global::TORRETO.DynamoCore.Collection.ConductivityWorkflow.CancelledHandler();
	}
}
}
