/*
 * Holds a client's conductivity workflow inputs and turns the workflow's ConductivityMsg stream
 * into ClientMsg dispatches that report conductivity state to the client. handleMessages is a
 * recursive handler whose only state is the result it carries. Progress messages dispatch a state
 * and continue unchanged, GotConductivity continues with a new handler that carries an updated
 * result, and FinishedConductivity or a failure dispatches a final state and ends handling.
 * behavior logs, then starts receiving untyped messages through handle, which forwards each one to
 * handleMessage with index 1.
 */
using System;
using Akka.Actor;
using Akkling;
using ActorRefs = Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using static WAkka.Simple.Actions;
using Receive = WAkka.Simple.Actions.Receive;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Collection;
using static TORRETO.FablePoc.WebGateway.Shared;
using Workflow = TORRETO.DynamoCore.Collection.Workflow;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Conductivity
    {
        /// <summary>
        /// Immutable F# record bundling what a conductivity run needs: the actor factory, client id
        /// and index, instrument, calculation actor, client dispatch function, and a curried
        /// starter that takes a factory, parameters and the receiver of ConductivityMsg and returns
        /// an actor accepting Workflow.Cancel.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class Args
        {
            internal Args(
                IActorRefFactory parent,
                int clientId,
                int index,
                Types.Instrument instrument,
                ActorRefs.IActorRef<CalculationTypes.CalculationMsg> calcActor,
                FSharpFunc<ClientMsg, Unit> dispatch,
                FSharpFunc<IActorRefFactory, FSharpFunc<ConductivityTypes.ConductivityParameters, FSharpFunc<ActorRefs.IActorRef<ConductivityTypes.ConductivityMsg>, ActorRefs.IActorRef<Workflow.Cancel>>>> startConductivity)
            {
                this.parent = parent;
                this.clientId = clientId;
                this.index = index;
                this.instrument = instrument;
                this.calcActor = calcActor;
                this.dispatch = dispatch;
                this.startConductivity = startConductivity;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal IActorRefFactory parent { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal int clientId { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal int index { get; }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal Types.Instrument instrument { get; }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal ActorRefs.IActorRef<CalculationTypes.CalculationMsg> calcActor { get; }
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal FSharpFunc<ClientMsg, Unit> dispatch { get; }

            /// <summary>
            /// Curried F# function: each Invoke supplies one argument in order (factory, then
            /// parameters, then receiving actor), and only the last yields the cancel actor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal FSharpFunc<IActorRefFactory, FSharpFunc<ConductivityTypes.ConductivityParameters, FSharpFunc<ActorRefs.IActorRef<ConductivityTypes.ConductivityMsg>, ActorRefs.IActorRef<Workflow.Cancel>>>> startConductivity { get; }

            /// <summary>
            /// Uses F#'s "%+A" structured formatting, so all record fields appear in the string.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators
                    .PrintFormatToString(new PrintfFormat<FSharpFunc<Args, string>, Unit, string, string, Args>("%+A"))
                    .Invoke(this);
            }
        }

        /// <summary>
        /// Maps the internal error union onto the client-facing ConductivityError case by case.
        /// WorkflowError is the only case that carries a payload, which is passed through. Anything
        /// not matched by the earlier checks, including an explicit cancel, becomes Cancelled.
        /// </summary>
        internal static ConductivityError translateConductivityError(ConductivityTypes.ConductivityError failure)
        {
            if (failure.IsStateSetError)
                return ConductivityError.StateSetError;
            if (failure.IsStateChangedError)
                return ConductivityError.StateChangedError;
            if (failure.IsDoorOpen)
                return ConductivityError.DoorOpen;
            if (failure is ConductivityTypes.ConductivityError.WorkflowError workflowError)
                return ConductivityError.NewWorkflowFailed(workflowError.Item);
            if (failure.IsLockoutFailed)
                return ConductivityError.LockoutFailed;
            return ConductivityError.Cancelled;
        }

        /// <summary>
        /// Builds the handler for one step. result is the measurement seen so far, where F# None is
        /// null. Returning ContinueWith swaps in a new handler, which is how an updated result
        /// reaches later messages.
        /// </summary>
        internal static FSharpFunc<ConductivityTypes.ConductivityMsg, HandleMessagesResult<ConductivityTypes.ConductivityMsg, Unit>> handleMessages(
            FSharpFunc<ClientMsg, Unit> dispatch,
            NLog.Logger logger,
            FSharpOption<ConductivityTypes.ConductivityResult> result)
        {
            return FuncConvert.FromFunc<ConductivityTypes.ConductivityMsg, HandleMessagesResult<ConductivityTypes.ConductivityMsg, Unit>>(msg =>
            {
                switch (msg.Tag)
                {
                    // Progress notifications only forward a state to the client. Continue keeps
                    // this same handler, so result is unchanged.
                    case Tags.ConductivityMsg.SettingInstrumentParameters:
                        dispatch.Invoke(
                            ClientMsg.NewWorkflowStoreResponse(
                                WorkflowStoreResponseMsg.NewConductivityState(ConductivityState.SettingInstrumentParameters)));

                        return HandleMessagesResult<ConductivityTypes.ConductivityMsg, Unit>.Continue;

                    case Tags.ConductivityMsg.CollectingConductivity:
                        dispatch.Invoke(
                            ClientMsg.NewWorkflowStoreResponse(
                                WorkflowStoreResponseMsg.NewConductivityState(ConductivityState.CollectingConductivity)));

                        return HandleMessagesResult<ConductivityTypes.ConductivityMsg, Unit>.Continue;

                    // pickFirstResult gets the logger, the current result and a thunk producing
                    // Some(received), and its return becomes the result carried by the replacement
                    // handler. Dispatch does not happen here. The value is reported only on
                    // FinishedConductivity.
                    case Tags.ConductivityMsg.GotConductivity:
                    {
                        var received = ((ConductivityTypes.ConductivityMsg.GotConductivity)msg).Item;

                        var newResult = Common.pickFirstResult(
                            logger,
                            result,
                            FuncConvert.FromFunc<Unit, FSharpOption<ConductivityTypes.ConductivityResult>>(
                                _ => FSharpOption<ConductivityTypes.ConductivityResult>.Some(received)));

                        return HandleMessagesResult<ConductivityTypes.ConductivityMsg, Unit>.NewContinueWith(
                            handleMessages(dispatch, logger, newResult));
                    }

                    // Ends the run by reporting the carried result. The null check is the F# None
                    // test, meaning no GotConductivity arrived before this message.
                    case Tags.ConductivityMsg.FinishedConductivity:
                        if (result != null)
                        {
                            // A warning result is reported together with its value, passed through
                            // convWithInfHandling, and the cuvette id from the warning, translated
                            // for the client.
                            if (result.Value is ConductivityTypes.ConductivityResult.SuccessWithWarning withWarning)
                            {
                                dispatch.Invoke(
                                    ClientMsg.NewWorkflowStoreResponse(
                                        WorkflowStoreResponseMsg.NewConductivityState(
                                            ConductivityState.NewConductivityFinishedWithWarning(
                                                Common.convWithInfHandling(withWarning.result),
                                                ConductivityWarning.NewConductivityTooLowForCuvetteWarning(
                                                    Dispatcher.translateCuvetteId(withWarning.warning.Item))))));
                            }
                            else
                            {
                                // Any result that is not SuccessWithWarning is handled here as
                                // Success.
                                var success = (ConductivityTypes.ConductivityResult.Success)result.Value;

                                dispatch.Invoke(
                                    ClientMsg.NewWorkflowStoreResponse(
                                        WorkflowStoreResponseMsg.NewConductivityState(
                                            ConductivityState.NewConductivityFinished(Common.convWithInfHandling(success.result)))));
                            }
                        }
                        else
                        {
                            // The run has finished with nothing to report, so the client gets a
                            // WorkflowFailed error instead of a finished state.
                            logger.Error("Got FinishedConductivity without a result, this should not happen");

                            dispatch.Invoke(
                                ClientMsg.NewWorkflowStoreResponse(
                                    WorkflowStoreResponseMsg.NewConductivityState(
                                        ConductivityState.NewConductivityError(
                                            ConductivityError.NewWorkflowFailed("No measurement result received")))));
                        }

                        // IsDone ends handling. null is F#'s unit value here.
                        return HandleMessagesResult<ConductivityTypes.ConductivityMsg, Unit>.NewIsDone(null);

                    // Every tag not listed above is handled as Failure: the error is logged at
                    // debug level, translated by translateConductivityError and sent to the client
                    // as a ConductivityError state, and handling ends.
                    default:
                    {
                        var fail = ((ConductivityTypes.ConductivityMsg.Failure)msg).Item;
                        logger.Debug($"Got failure {fail}");
                        var err = translateConductivityError(fail);

                        dispatch.Invoke(
                            ClientMsg.NewWorkflowStoreResponse(
                                WorkflowStoreResponseMsg.NewConductivityState(
                                    ConductivityState.NewConductivityError(err))));

                        return HandleMessagesResult<ConductivityTypes.ConductivityMsg, Unit>.NewIsDone(null);
                    }
                }
            });
        }

        /// <summary>
        /// Adapts handleMessage to the untyped object input that Receive.HandleMessages needs,
        /// closing over the arguments so each incoming message is passed with the same args,
        /// pub-sub system, logger, index and receiving actor. index is passed separately from
        /// args.index.
        /// </summary>
        internal static FSharpFunc<object, HandleMessagesResult<TMsg, Unit>> handle<TMsg>(
            Args args,
            PubSub.PubSubSystem<Workflow.Cancel> ps,
            WAkka.Common.Logger logger,
            int index,
            ActorRefs.IActorRef<ConductivityTypes.ConductivityMsg> curDispatcher)
        {
            return FuncConvert.FromFunc<object, HandleMessagesResult<TMsg, Unit>>(
                msg => handleMessage<TMsg>(args, ps, logger, index, curDispatcher, msg));
        }

        /// <summary>
        /// Actor body: recv is the ConductivityMsg actor handed on to handle. The debug line is
        /// written once, when the behavior is built, not per message.
        /// </summary>
        internal static WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra> behavior(
            Args args,
            PubSub.PubSubSystem<Workflow.Cancel> ps,
            ActorRefs.IActorRef<ConductivityTypes.ConductivityMsg> recv,
            WAkka.Common.Logger logger)
        {
            logger.Debug("Started actor");

            // Starts the receive loop at index 1, with object as both the received type and TMsg.
            return Receive.HandleMessages<object, Unit>(handle<object>(args, ps, logger, 1, recv));
        }
    }
}
