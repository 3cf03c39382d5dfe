/*
 * Runs a client's leak check as an actor and converts the check's outcome into client-facing
 * types. Args bundles everything one check needs: the actor factory, the client and index numbers,
 * the instrument, the calculation and storage actors, a ClientMsg dispatcher and the function that
 * starts the check. StartActor logs, then builds a message loop from handle<object> with index 1
 * and the actor that receives LeakCheckMsg replies. handle creates a HandleBody closure;
 * HandleTypeFunc, HandleClosure and the Apply* classes let that same handle be rebuilt for a given
 * message type, index, dispatcher and message. translateLeakCheckError and
 * translateLeakCheckResult map the LeakCheckTypes unions onto this module's LeakCheckError and
 * LeakCheckResult.
 */
using System;
using static TORRETO.FablePoc.WebGateway.Shared;
using Workflow = TORRETO.DynamoCore.Collection.Workflow;
using static TORRETO.DynamoCore.Collection.Workflow;
using TORRETO.DynamoCore.Collection;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.ClientManagement;
using Akkling;
using static Akkling.ActorRefs;
using Akka.Actor;

namespace TORRETO.Dynamo.ClientManagement
{
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
		internal static partial class LeakCheck
		{
				/// <summary>
				/// Immutable record of the inputs for one leak check. Every field is set once in
				/// the constructor and is exposed only through read-only properties, so a running
				/// check cannot change them.
				/// </summary>
				[Serializable]
				[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
				internal sealed class Args 
				{
					/// <summary>
					/// Actor factory. Its type matches the first parameter of _startLeakCheck.
					/// </summary>
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal IActorRefFactory _parent;
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal int _clientId;
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal int _index;
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal Types.Instrument _instrument;
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> _calcActor;
					/// <summary>
					/// Storage actor for results of the DynamoCore.Common.LeakCheck.LeakCheckResult
					/// type. That type differs from both LeakCheckTypes.LeakCheckResult and this
					/// module's LeakCheckResult.
					/// </summary>
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal IActorRef<TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>> _lcRecv;
					/// <summary>
					/// Sends a ClientMsg. It returns Unit, so callers get no reply through it.
					/// </summary>
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal FSharpFunc<ClientMsg,Unit> _dispatch;
					/// <summary>
					/// Curried starter that takes the factory, then the check parameters, then the
					/// actor that should receive LeakCheckMsg replies. It returns an actor ref that
					/// accepts Workflow.Cancel messages.
					/// </summary>
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					internal FSharpFunc<IActorRefFactory,FSharpFunc<LeakCheckTypes.LeakCheckParameters,FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,IActorRef<Workflow.Cancel>>>> _startLeakCheck;

					/// <summary>
					/// Stores each argument unchanged and does no null checks, so a null reference
					/// only fails when the field is used.
					/// </summary>
					internal Args(IActorRefFactory parent,int clientId,int index,Types.Instrument instrument,IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calcActor,IActorRef<TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>> lcRecv,FSharpFunc<ClientMsg,Unit> dispatch,FSharpFunc<IActorRefFactory,FSharpFunc<LeakCheckTypes.LeakCheckParameters,FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,IActorRef<Workflow.Cancel>>>> startLeakCheck) 
					{
							this._parent = parent;
							this._clientId = clientId;
							this._index = index;
							this._instrument = instrument;
							this._calcActor = calcActor;
							this._lcRecv = lcRecv;
							this._dispatch = dispatch;
							this._startLeakCheck = startLeakCheck;
					}

					public override string ToString() 
					{
							// Formats with "%+A", which prints the record with its field names.
							// The format object is rebuilt on every call.
							return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<LeakCheck.Args,
							string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<LeakCheck.Args,string>,
							Microsoft.FSharp.Core.Unit,
							string,
							string,LeakCheck.Args>("%+A")).Invoke(this);
					}


					/// <summary>
					/// The number in CompilationMapping gives the field's declaration position, 0
					/// to 7. F# reflection and %A printing use that position to order the fields.
					/// </summary>
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
					internal IActorRefFactory parent
					{
							get
							{
									return this._parent;
							}
					}
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
					internal int clientId
					{
							get
							{
									return this._clientId;
							}
					}
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
					internal int index
					{
							get
							{
									return this._index;
							}
					}
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
					internal Types.Instrument instrument
					{
							get
							{
									return this._instrument;
							}
					}
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
					internal IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calcActor
					{
							get
							{
									return this._calcActor;
							}
					}
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
					internal IActorRef<TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>> lcRecv
					{
							get
							{
									return this._lcRecv;
							}
					}
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
					internal FSharpFunc<ClientMsg,Unit> dispatch
					{
							get
							{
									return this._dispatch;
							}
					}
					[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
					internal FSharpFunc<IActorRefFactory,FSharpFunc<LeakCheckTypes.LeakCheckParameters,FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,IActorRef<Workflow.Cancel>>>> startLeakCheck
					{
							get
							{
									return this._startLeakCheck;
							}
					}
				}

				/// <summary>
				/// Function of Unit that ignores its argument and always returns Some res. It lets
				/// a fixed result stand in wherever a Unit -&gt; option producer is expected.
				/// </summary>
				[Serializable]
				internal sealed class SomeResult : FSharpFunc<Unit,FSharpOption<LeakCheckTypes.LeakCheckResult>>
				{
						public LeakCheckTypes.LeakCheckResult res;

						[System.Diagnostics.DebuggerNonUserCode]
						internal SomeResult(LeakCheckTypes.LeakCheckResult res) 
						{
								this.res = res;
						}
						public override FSharpOption<LeakCheckTypes.LeakCheckResult> Invoke(Unit unit) 
						{
								return FSharpOption<LeakCheckTypes.LeakCheckResult>.Some(res);
						}
				}

				/// <summary>
				/// Maps a workflow failure onto the client-facing error by union tag. Tags 1 and 2
				/// both become StateSetError, so callers cannot tell those two cases apart. Tag 3
				/// gives DoorOpen and tag 5 gives LockoutFailed. Tag 0 and any tag not listed fall
				/// to Cancelled.
				/// </summary>
				internal static LeakCheckError translateLeakCheckError(LeakCheckTypes.LeakCheckError failure) 
				{
						switch (failure.Tag) 
						{
								case 1:
										return LeakCheckError.StateSetError;
								case 2:
										return LeakCheckError.StateSetError;
								case 3:
										return LeakCheckError.DoorOpen;
								case 4:
										// Tag 4 identifies the WorkflowError case, so the cast
										// matches it. Its payload is carried over unchanged; for
										// example, WorkflowError(e) becomes WorkflowFailed(e).
										LeakCheckTypes.LeakCheckError.WorkflowError workflowError = (LeakCheckTypes.LeakCheckError.WorkflowError)failure;
										return LeakCheckError.NewWorkflowFailed(workflowError.Item);
								case 5:
										return LeakCheckError.LockoutFailed;
								default:
										return LeakCheckError.Cancelled;
						}
				}


				/// <summary>
				/// Converts a finished check's result by tag. Pressure and success payloads pass
				/// through translateLeakCheckResultData, while a Failed payload is copied as is.
				/// </summary>
				internal static LeakCheckResult translateLeakCheckResult(LeakCheckTypes.LeakCheckResult result) 
				{
						switch (result.Tag) 
						{
								case 1:
										LeakCheckTypes.LeakCheckResult.PressureLow pressureLow = (LeakCheckTypes.LeakCheckResult.PressureLow)result;
										return LeakCheckResult.NewPressureLow(translateLeakCheckResultData(pressureLow.Item));
								case 2:
										LeakCheckTypes.LeakCheckResult.PressureHigh pressureHigh = (LeakCheckTypes.LeakCheckResult.PressureHigh)result;
										return LeakCheckResult.NewPressureHigh(translateLeakCheckResultData(pressureHigh.Item));
								case 3:
										LeakCheckTypes.LeakCheckResult.Failed failed = (LeakCheckTypes.LeakCheckResult.Failed)result;
										return LeakCheckResult.NewFailed(failed.Item);
								// Reached for tag 0, which the cast treats as the Success case.
								// The result's data is converted the same way as the pressure
								// cases.
								default:
										LeakCheckTypes.LeakCheckResult.Success success = (LeakCheckTypes.LeakCheckResult.Success)result;
										return LeakCheckResult.NewSuccess(translateLeakCheckResultData(success.Item));
						}
				}


				[Serializable]
				internal sealed partial class ResultHandler : FSharpFunc<LeakCheckTypes.LeakCheckMsg,WAkka.Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg,Unit>>
				{
						/// <summary>
						/// The Args of the check this handler belongs to.
						/// </summary>
						public Args args;
						/// <summary>
						/// Held apart from args.dispatch and supplied by the caller of
						/// resultHandler, so the two may differ.
						/// </summary>
						public FSharpFunc<ClientMsg,Unit> dispatch;
						public NLog.Logger logger;
						/// <summary>
						/// Optional leak-check result carried with the handler; None when there is
						/// no result to report.
						/// </summary>
						public FSharpOption<LeakCheckTypes.LeakCheckResult> result;

						[System.Diagnostics.DebuggerNonUserCode]
						internal ResultHandler(Args args,FSharpFunc<ClientMsg,Unit> dispatch,NLog.Logger logger,FSharpOption<LeakCheckTypes.LeakCheckResult> result) 
						{
								this.args = args;
								this.dispatch = dispatch;
								this.logger = logger;
								this.result = result;
						}
				}

				/// <summary>
				/// Wraps the four values in a ResultHandler, which acts as the per-message function
				/// passed to a HandleMessages loop.
				/// </summary>
				internal static FSharpFunc<LeakCheckTypes.LeakCheckMsg,WAkka.Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg,Unit>> resultHandler(Args args,FSharpFunc<ClientMsg,Unit> dispatch,NLog.Logger logger,FSharpOption<LeakCheckTypes.LeakCheckResult> result) 
				{
						return new LeakCheck.ResultHandler(args,dispatch,logger,result);
				}

				/// <summary>
				/// Generic function value over the message type. Specialize&lt;TMsg&gt; produces a
				/// HandleClosure for that type that shares the captured args, ps and logger.
				/// </summary>
				[Serializable]
				internal sealed class HandleTypeFunc : FSharpTypeFunc
				{
						public Args args;
						public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps;
						public WAkka.Common.Logger logger;

						[System.Diagnostics.DebuggerNonUserCode]
						internal HandleTypeFunc(Args args,TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps,WAkka.Common.Logger logger) 
						{
								this.args = args;
								this.ps = ps;
								this.logger = logger;
						}
						[System.Diagnostics.DebuggerNonUserCode]
						public override object Specialize<TMsg>() 
						{
								// Passes itself along, so the closure reads its captured values
								// back through this instance.
								return new LeakCheck.HandleClosure<TMsg>(args,ps,logger,this);
						}
				}

				/// <summary>
				/// Three-argument form of handle that takes index, dispatcher and message in one
				/// call instead of curried steps.
				/// </summary>
				[Serializable]
				internal sealed class HandleClosure<TMsg> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int,IActorRef<LeakCheckTypes.LeakCheckMsg>,object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>
				{
						public Args args;
						public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps;
						public WAkka.Common.Logger logger;
						[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
						public LeakCheck.HandleTypeFunc handleFunc;

						[System.Diagnostics.DebuggerNonUserCode]
						internal HandleClosure(Args args,TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps,WAkka.Common.Logger logger,LeakCheck.HandleTypeFunc handleFunc) 
						{
								this.args = args;
								this.ps = ps;
								this.logger = logger;
								this.handleFunc = handleFunc;
						}
						public override WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit> Invoke(int index,IActorRef<LeakCheckTypes.LeakCheckMsg> curDispatcher,object msg) 
						{
								// Reads the values from handleFunc rather than from its own
								// fields. Both were filled from the same HandleTypeFunc, so they
								// hold the same values.
								LeakCheck.HandleTypeFunc func = this.handleFunc;
								return LeakCheck.handle<TMsg>(func.args,func.ps,func.logger,index,curDispatcher).Invoke(msg);
						}
				}

				/// <summary>
				/// Builds the per-message body for one index and dispatcher. It also creates a
				/// fresh HandleTypeFunc, so the body holds a reference to this generic handle.
				/// </summary>
				internal static FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>> handle<TMsg>(Args args,TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps,WAkka.Common.Logger logger,int index,IActorRef<LeakCheckTypes.LeakCheckMsg> curDispatcher) 
				{
						FSharpTypeFunc handleFunc = new LeakCheck.HandleTypeFunc(args,ps,logger);
						return new LeakCheck.HandleBody<TMsg>(args,ps,logger,index,curDispatcher,handleFunc);
				}

				/// <summary>
				/// Adapts a function over object to one over TMsg. The message is passed to inner
				/// as object, so value-type messages are boxed.
				/// </summary>
				[Serializable]
				internal sealed class ApplyMessage<TMsg> : FSharpFunc<TMsg,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>
				{
						[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
						public FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>> inner;

						[System.Diagnostics.DebuggerNonUserCode]
						internal ApplyMessage(FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>> inner) 
						{
								this.inner = inner;
						}
						public override WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit> Invoke(TMsg msg) 
						{
								return this.inner.Invoke(msg);
						}
				}

				/// <summary>
				/// Applies the dispatcher to inner, then wraps the resulting object function in
				/// ApplyMessage so it accepts TMsg.
				/// </summary>
				[Serializable]
				internal sealed class ApplyDispatcher<TMsg> : FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,FSharpFunc<TMsg,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>>
				{
						[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
						public FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>> inner;

						[System.Diagnostics.DebuggerNonUserCode]
						internal ApplyDispatcher(FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>> inner) 
						{
								this.inner = inner;
						}
						public override FSharpFunc<TMsg,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>> Invoke(IActorRef<LeakCheckTypes.LeakCheckMsg> curDispatcher) 
						{
								FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>> messageFunc = this.inner.Invoke(curDispatcher);
								return new LeakCheck.ApplyMessage<TMsg>(messageFunc);
						}
				}

				/// <summary>
				/// Curried entry into the generic handle: index first, then dispatcher, then
				/// message.
				/// </summary>
				[Serializable]
				internal sealed class ApplyIndex<TMsg> : FSharpFunc<int,FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,FSharpFunc<TMsg,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>>>
				{
						public FSharpTypeFunc handle;

						[System.Diagnostics.DebuggerNonUserCode]
						internal ApplyIndex(FSharpTypeFunc handle) 
						{
								this.handle = handle;
						}
						public override FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,FSharpFunc<TMsg,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>> Invoke(int index) 
						{
								FSharpTypeFunc handleFunc = this.handle;
								FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>> dispatcherFunc;
								// Specialize<TMsg> returns a HandleClosure<TMsg>. Its
								// three-argument closure base class also derives from the curried
								// int -> dispatcher -> object function type, so this cast holds,
								// and applying the index yields the dispatcher step.
								dispatcherFunc = ((Microsoft.FSharp.Core.FSharpFunc<int,FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>,FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>>>)handleFunc.Specialize<TMsg>()).Invoke(index);
								return new LeakCheck.ApplyDispatcher<TMsg>(dispatcherFunc);
						}
				}

				[Serializable]
				internal sealed partial class HandleBody<TMsg> : FSharpFunc<object,WAkka.Simple.Actions.HandleMessagesResult<TMsg,Unit>>
				{
						public Args args;
						public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps;
						public WAkka.Common.Logger logger;
						/// <summary>
						/// Index of this step, starting at 1 when built by StartActor.
						/// </summary>
						public int index;
						/// <summary>
						/// Actor that receives LeakCheckMsg replies for this step. StartActor sets
						/// it to recv.
						/// </summary>
						public IActorRef<LeakCheckTypes.LeakCheckMsg> curDispatcher;
						/// <summary>
						/// The generic HandleTypeFunc built in handle, kept with the body's other
						/// captured values.
						/// </summary>
						public FSharpTypeFunc handle;

						[System.Diagnostics.DebuggerNonUserCode]
						internal HandleBody(Args args,TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps,WAkka.Common.Logger logger,int index,IActorRef<LeakCheckTypes.LeakCheckMsg> curDispatcher,FSharpTypeFunc handle) 
						{
								this.args = args;
								this.ps = ps;
								this.logger = logger;
								this.index = index;
								this.curDispatcher = curDispatcher;
								this.handle = handle;
						}
				}

				/// <summary>
				/// Starting action of the leak-check actor. It holds the Args, the Cancel pub-sub
				/// system and the receiving actor ref until the actor supplies its logger.
				/// </summary>
				[Serializable]
				internal sealed class StartActor : FSharpFunc<WAkka.Common.Logger,WAkka.Common.CommonActions.ActionBase<Unit,WAkka.Simple.SimpleExtra>>
				{
						public Args args;
						public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps;
						/// <summary>
						/// Becomes curDispatcher for the first handle call.
						/// </summary>
						public IActorRef<LeakCheckTypes.LeakCheckMsg> recv;

						[System.Diagnostics.DebuggerNonUserCode]
						internal StartActor(Args args,TORRETO.AkkaUtilities.PubSub.PubSubSystem<Workflow.Cancel> ps,IActorRef<LeakCheckTypes.LeakCheckMsg> recv) 
						{
								this.args = args;
								this.ps = ps;
								this.recv = recv;
						}
						public override WAkka.Common.CommonActions.ActionBase<Unit,WAkka.Simple.SimpleExtra> Invoke(WAkka.Common.Logger logger) 
						{
								// Logged once, before the message loop is installed.
								logger.Debug("Started actor");
								// TMsg is fixed to object, so messages of any type reach the
								// handle body. The index starts at 1 and recv is passed as the
								// current dispatcher.
								return WAkka.Simple.Actions.Receive.HandleMessages<object,Unit>(LeakCheck.handle<object>(args,ps,logger,1,recv));
						}
				}

				[Serializable]
				internal sealed partial class MainAction : FSharpFunc<Unit,Unit>
				{
						/// <summary>
						/// Object-typed actor ref captured when the action is created.
						/// </summary>
						public IActorRef<object> main;

						[System.Diagnostics.DebuggerNonUserCode]
						internal MainAction(IActorRef<object> main) 
						{
								this.main = main;
						}
				}
		}
}
