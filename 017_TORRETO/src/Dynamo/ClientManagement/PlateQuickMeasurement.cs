/*
 * Starts a plate quick DLS measurement for one client and relays the workflow's progress to that
 * client. startPlateQuickMeasurement first requires DLS constants on the selected instrument, then
 * requires a solvent whose name matches the request. Any failure is reported through the dispatch
 * callback. Otherwise control passes to runPlateQuickMeasurement. handleMsg is a self-replacing
 * message handler: it turns progress, failure and finish messages into PlateQuickMeasurementState
 * updates and carries the measurement received so far from one handler to the next. The closure
 * classes hold the arguments, pub-sub system and logger so that saveActor can be rebuilt for any
 * message type.
 */
using Akka.Actor;
using static Akkling.ActorRefs;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using static WAkka.Simple.Actions;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.FablePoc.WebGateway.Shared;

using Cancel = TORRETO.DynamoCore.Collection.Workflow.Cancel;
using CalculationMsg = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using DlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants;
using Instrument = TORRETO.Dynamo.ClientManagement.Types.Instrument;
using ItemStorageActor = TORRETO.Dynamo.Management.Database.ItemStorageActor;
using MeasurementResult = TORRETO.DynamoCore.Common.Measurements.Measurement;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using PlateQuickMeasurementMsg = TORRETO.DynamoCore.Collection.PlateQuickMeasurementTypes.PlateQuickMeasurementMsg;
using PlateQuickMeasurementParameters = TORRETO.DynamoCore.Collection.PlateQuickMeasurementTypes.PlateQuickMeasurementParameters;

using static TORRETO.Dynamo.ClientManagement.Common;
using static TORRETO.Dynamo.ClientManagement.MeasurementCommon;
using static TORRETO.Dynamo.ClientManagement.MeasurementCommon.DataQualityCalculation;

namespace TORRETO.Dynamo.ClientManagement;

///<summary>Performs a dls measurement</summary>
public static partial class PlateQuickMeasurement {
    /// <summary>
    /// Immutable record holding every input for one measurement: the owning client and index,
    /// instrument and solvent choices, well and acquisition settings, and the actors and callbacks
    /// the workflow talks to.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Args {
        /// <summary>
        /// Stores each argument exactly as given, with no validation or null checks, so any
        /// checking happens later in startPlateQuickMeasurement.
        /// </summary>
        public Args(
            IActorRefFactory parent,
            int clientId,
            int index,
            Instrument instrument,
            FSharpList<Solvent> solvents,
            string solventName,
            Position wellSelection,
            WellCount wellCount,
            double acquisitionTime,
            int numberOfAcquisitions,
            bool autoAttenuationEnabled,
            FSharpOption<double> laserPower,
            FSharpOption<double> attenuationLevel,
            bool n2AlwaysOn,
            IActorRef<CalculationMsg> calcActor,
            FSharpFunc<ClientMsg, Unit> dispatch,
            IActorRef<ItemStorageActor.Msg<Cuvette>> calRecv,
            FSharpFunc<IActorRefFactory, FSharpFunc<PlateQuickMeasurementParameters, FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, IActorRef<Cancel>>>>
                startPlateQuickMeasurement) {

            this.parent = parent;
            this.clientId = clientId;
            this.index = index;
            this.instrument = instrument;
            this.solvents = solvents;
            this.solventName = solventName;
            this.wellSelection = wellSelection;
            this.wellCount = wellCount;
            this.acquisitionTime = acquisitionTime;
            this.numberOfAcquisitions = numberOfAcquisitions;
            this.autoAttenuationEnabled = autoAttenuationEnabled;
            this.laserPower = laserPower;
            this.attenuationLevel = attenuationLevel;
            this.n2AlwaysOn = n2AlwaysOn;
            this.calcActor = calcActor;
            this.dispatch = dispatch;
            this.calRecv = calRecv;
            this.startPlateQuickMeasurement = startPlateQuickMeasurement;
        }


        /// <summary>
        /// Formats with the F# "%+A" pattern, which prints the record with its field names and
        /// values.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<Args, string>, Unit, string, string, Args>("%+A")).Invoke(this);

        /// <summary>
        /// The field indexes 0 to 17 give the record's field order, which matches the constructor's
        /// parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IActorRefFactory parent { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int clientId { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int index { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Instrument instrument { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpList<Solvent> solvents { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string solventName { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public Position wellSelection { get; }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public WellCount wellCount { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public double acquisitionTime { get; }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public int numberOfAcquisitions { get; }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public bool autoAttenuationEnabled { get; }
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FSharpOption<double> laserPower { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FSharpOption<double> attenuationLevel { get; }
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public bool n2AlwaysOn { get; }
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public IActorRef<CalculationMsg> calcActor { get; }
        /// <summary>
        /// Callback that sends ClientMsg updates to the client; both handleMsg and
        /// startPlateQuickMeasurement report every state change through it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public FSharpFunc<ClientMsg, Unit> dispatch { get; }
        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public IActorRef<ItemStorageActor.Msg<Cuvette>> calRecv { get; }

        /// <summary>
        /// Curried starter: given an actor factory, the measurement parameters and an actor that
        /// receives PlateQuickMeasurementMsg progress, it returns an actor reference that accepts
        /// Cancel.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public FSharpFunc<IActorRefFactory, FSharpFunc<PlateQuickMeasurementParameters, FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, IActorRef<Cancel>>>> startPlateQuickMeasurement { get; }


    }

    /// <summary>
    /// Maps a core failure to its gateway counterpart by testing the union case flags in the order
    /// written. Only WorkflowError carries a payload, which is copied across unchanged.
    /// </summary>
    public static TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError
        translateError(TORRETO.DynamoCore.Collection.PlateQuickMeasurementTypes.PlateQuickMeasurementError failure) {
        if(failure.IsCancelled   ) return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementCancelled;
        if(failure.IsStateSetError             ) return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementStateSetError;
        if(failure.IsDoorOpen              ) return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementDoorOpen;
        if(failure.IsMoveToWellFailed   ) return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementMoveToWellFailed;
        if(failure.IsStageMovedDuringCollection) return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementStageMovedDuringCollection;
        if(failure.IsLockoutFailed) return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementLockoutFailed;
        if(failure.IsStateChangedError             ) return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementStateChangedError;
        if(failure.IsWorkflowError) {
            // The `as` cast cannot yield null here, because IsWorkflowError has already confirmed
            // the case; this is why the `!` is used.
            var workflowError = failure as TORRETO.DynamoCore.Collection.PlateQuickMeasurementTypes.PlateQuickMeasurementError.WorkflowError;
            return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.NewPlateQuickMeasurementWorkflowError(workflowError!.Item);
        }
    
        // Any case not tested above is reported to the client as a cancellation.
        return TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError.PlateQuickMeasurementCancelled;
    }

    /// <summary>
    /// Builds the handler for the measurement workflow's messages. Continue keeps the same handler,
    /// ContinueWith installs a new handler that carries an updated result, and IsDone ends
    /// handling. result is an F# option, so a null value here means None.
    /// </summary>
    private static FSharpFunc<PlateQuickMeasurementMsg, HandleMessagesResult<PlateQuickMeasurementMsg, Unit>> handleMsg(
        FSharpFunc<ClientMsg, Unit> dispatch,
        NLog.Logger logger,
        FSharpOption<MeasurementResult> result) {

        return FSharpFunc<PlateQuickMeasurementMsg, HandleMessagesResult<PlateQuickMeasurementMsg, Unit>>.FromConverter(msg => {
            switch(msg) {
                // The default label shares this body. Any message that none of the later cases
                // matches, including a null message (every case requires not null), is reported as
                // setting instrument parameters.
                case not null when msg.IsSettingInstrumentParameters:
                default: {
                    dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewPlateQuickMeasurementState(PlateQuickMeasurementState.PlateQuickMeasSettingInstrumentParameters)));
                    return HandleMessagesResult<PlateQuickMeasurementMsg, Unit>.Continue;
                }
                case not null when msg.IsMovingToWell: {
                    dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewPlateQuickMeasurementState(PlateQuickMeasurementState.PlateQuickMeasMovingToWell)));
                    return HandleMessagesResult<PlateQuickMeasurementMsg, Unit>.Continue;
                }
                case not null when msg.IsCollectingDls: {
                    dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewPlateQuickMeasurementState(PlateQuickMeasurementState.PlateQuickMeasCollecting)));
                    return HandleMessagesResult<PlateQuickMeasurementMsg, Unit>.Continue;
                }
                case not null when msg.IsDoneCollectingDls: {
                    dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewPlateQuickMeasurementState(PlateQuickMeasurementState.PlateQuickMeasDoneCollecting)));
                    return HandleMessagesResult<PlateQuickMeasurementMsg, Unit>.Continue;
                }
                // Sends no update to the client. pickFirstResult receives the current result and a
                // thunk that yields Some of the new measurement, and the option it returns becomes
                // the state of the replacement handler.
                case not null when msg.IsGotMeasurement: {
                    var gotMeasurement = msg as PlateQuickMeasurementMsg.GotMeasurement;
                    var res = gotMeasurement!.Item;
                    var newResult = pickFirstResult<MeasurementResult>(logger, result, new CliClosure4(res));
                    return HandleMessagesResult<PlateQuickMeasurementMsg, Unit>.NewContinueWith(handleMsg(dispatch, logger, newResult));
                }
                // If a measurement was held, it is wrapped in one-element lists so the list-based
                // translators can be reused, and element 0 of each output is taken; this assumes
                // each translator returns at least one item for one input. If no measurement was
                // held, an error is only logged, and handling still ends either way.
                case not null when msg.IsFinishedPlateQuickMeasurement: {
                    if(result != null) {
                        MeasurementResult meas = result.Value;
                        logger.Info("Dispatching finished measurements");
                        FSharpList<TORRETO.FablePoc.WebGateway.Shared.DataQuality> dataQual = translateDataQuality(FSharpList<TORRETO.DynamoCore.Common.Measurements.DataQuality>.Cons(meas.dataQuality, FSharpList<TORRETO.DynamoCore.Common.Measurements.DataQuality>.Empty));
                        FSharpList<TORRETO.FablePoc.WebGateway.Shared.Measurement> meases = translateMeasurements(FSharpList<MeasurementResult>.Cons(meas, FSharpList<MeasurementResult>.Empty));
                        TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementFinished finished = new TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementFinished(meases[0], dataQual[0]);
                        dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewPlateQuickMeasurementState(PlateQuickMeasurementState.NewPlateQuickMeasFinished(finished))));
                    } else {
                        logger.Error("Got error result");
                    }
                    return HandleMessagesResult<PlateQuickMeasurementMsg, Unit>.NewIsDone(null);
                }
                // Logs the core failure, sends its translated form to the client as an error
                // state, and ends handling.
                case not null when msg.IsFailure: {
                    var gotError = msg as PlateQuickMeasurementMsg.Failure;
                    var failure = gotError!.Item;
                    logger.Debug($"Got failure {failure}");
                    TORRETO.FablePoc.WebGateway.Shared.PlateQuickMeasurementError err = translateError(failure!);
                    dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewPlateQuickMeasurementState(PlateQuickMeasurementState.NewPlateQuickMeasError(err))));
                    return HandleMessagesResult<PlateQuickMeasurementMsg, Unit>.NewIsDone(null);
                }
            }
        });
    }

    /// <summary>
    /// Builds the instrument setup once a solvent is found. ListModule.TryFind returns the first
    /// solvent in args.solvents whose name equals solventName, and requireSome turns a miss into an
    /// error string. For example, "Water" against a list holding only "water" fails with "unknown
    /// solvent 'Water' for dls measurement".
    /// </summary>
    private static FSharpResult<InstrumentSetup<DlsConstants, Instrument, Solvent>, string> confirmInstrumentSetup(Args args, Instrument inst, DlsConstants dlsConsts) {
        var checkSolvent = Result.requireSome(
            $"unknown solvent '{args.solventName}' for dls measurement",
            ListModule.TryFind(new CliClosure5(args), args.solvents)
        );

        Solvent solvent;

        // Unpacks the solvent on success and passes the error string through unchanged otherwise.
        switch(checkSolvent) {
            case {IsOk: true, ResultValue: var s } :
                solvent = s;
                break;
            default :
                return FSharpResult<InstrumentSetup<DlsConstants, Instrument, Solvent>, string>.NewError(checkSolvent.ErrorValue);
        }

        return FSharpResult<InstrumentSetup<DlsConstants, Instrument, Solvent>, string>.NewOk(new InstrumentSetup<DlsConstants, Instrument, Solvent>(dlsConsts, inst, solvent));
    }

    /// <summary>
    /// Wraps args, ps and logger in a MyClosure type function and returns a SaveActorClosure that
    /// captures it together with the given index and dispatcher.
    /// </summary>
    private static FSharpFunc<object, HandleMessagesResult<tmsg, Unit>> saveActor<tmsg> (
        Args args,
        PubSubSystem<Cancel> ps,
        WAkka.Common.Logger logger,
        int index,
        IActorRef<PlateQuickMeasurementMsg> curDispatcher) {

        FSharpTypeFunc handle = 
            new MyClosure(args, ps, logger);

        return new SaveActorClosure<tmsg>(args, ps, logger, index, curDispatcher, handle);
    }

    private sealed partial class SaveActorClosure<tmsg> : FSharpFunc<object, HandleMessagesResult<tmsg, Unit>> {
        /// <summary>
        /// Public fields set once by the constructor from saveActor's arguments.
        /// </summary>
        public Args args;
        public PubSubSystem<Cancel> ps;
        public WAkka.Common.Logger logger;
        public int index;
        public IActorRef<PlateQuickMeasurementMsg> curDispatcher;
        public FSharpTypeFunc handle;

        public SaveActorClosure(
            Args args,
            PubSubSystem<Cancel> ps,
            WAkka.Common.Logger logger,
            int index,
            IActorRef<PlateQuickMeasurementMsg> curDispatcher,
            FSharpTypeFunc handle) {

            this.args = args;
            this.ps = ps;
            this.logger = logger;
            this.index = index;
            this.curDispatcher = curDispatcher;
            this.handle = handle;
        }
    }

    /// <summary>
    /// Type function that holds args, ps and logger. Each Specialize call yields a new CliClosure3
    /// for the requested message type, so one instance serves any tmsg.
    /// </summary>
    private class MyClosure : FSharpTypeFunc {
        public Args args; 
        public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps; 
        public WAkka.Common.Logger logger; 


        public MyClosure(Args args, PubSubSystem<Cancel> ps, WAkka.Common.Logger logger) {
            this.args = args;
            this.ps = ps;
            this.logger = logger;

        }

        /// <summary>
        /// Returns the closure boxed as object; callers cast it back to the curried function type
        /// they expect.
        /// </summary>
        public override object Specialize<tmsg>() {
            return 
                new CliClosure3<tmsg>(args, ps, logger);
        }


    }

    /// <summary>
    /// Curries a specialized handle one argument at a time. Given an index, it specializes handle
    /// to tmsg, casts it to the three-argument curried form, applies the index and passes the
    /// remainder to CliClosure1. The cast succeeds for a MyClosure handle because CliClosure3
    /// derives from that curried type.
    /// </summary>
    private sealed class CliClosure2<tmsg> : FSharpFunc<int, FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, FSharpFunc<tmsg, HandleMessagesResult<tmsg, Unit>>>> {
        public Microsoft.FSharp.Core.FSharpTypeFunc handle;


        public CliClosure2(Microsoft.FSharp.Core.FSharpTypeFunc handle) {
            this.handle = handle;
        }

        public override FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, FSharpFunc<tmsg, HandleMessagesResult<tmsg, Unit>>> Invoke(int arg00) {
            return 
                new CliClosure1<tmsg>(((FSharpFunc<int, FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, FSharpFunc<object, HandleMessagesResult<tmsg, Unit>>>>)handle.Specialize<tmsg>()).Invoke(arg00)
            );
        }
    }

    /// <summary>
    /// Applies the dispatcher to the stored function and wraps the resulting single-argument
    /// function in CliClosure.
    /// </summary>
    private sealed class CliClosure1<tmsg> : FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, FSharpFunc<tmsg, HandleMessagesResult<tmsg, Unit>>> {
        public FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, FSharpFunc<object, HandleMessagesResult<tmsg, Unit>>> clo1;


        public CliClosure1(FSharpFunc<IActorRef<PlateQuickMeasurementMsg>, FSharpFunc<object, HandleMessagesResult<tmsg, Unit>>> clo1) {
            this.clo1 = clo1;
        }

        public override FSharpFunc<tmsg, HandleMessagesResult<tmsg, Unit>> Invoke(IActorRef<PlateQuickMeasurementMsg> arg10) {
            return 
                new CliClosure<tmsg>(clo1.Invoke(arg10)
            );
        }
    }

    /// <summary>
    /// Adapts a handler that takes object to one that takes tmsg by handing each message straight
    /// through.
    /// </summary>
    private sealed class CliClosure<tmsg> : FSharpFunc<tmsg, HandleMessagesResult<tmsg, Unit>> {
        public FSharpFunc<object, HandleMessagesResult<tmsg, Unit>> clo2;


        public CliClosure(FSharpFunc<object, HandleMessagesResult<tmsg, Unit>> clo2) {
            this.clo2 = clo2;
        }

        public override HandleMessagesResult<tmsg, Unit> Invoke(tmsg arg20) {
            return clo2.Invoke(arg20);
        }
    }

    /// <summary>
    /// Optimized three-argument closure over args, ps and logger, so the index, dispatcher and
    /// message can be supplied in a single call.
    /// </summary>
    private sealed class CliClosure3<tmsg> : OptimizedClosures.FSharpFunc<int, IActorRef<PlateQuickMeasurementMsg>, object, HandleMessagesResult<tmsg, Unit>> {
        public Args args;
        public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps;
        public WAkka.Common.Logger logger;

        public CliClosure3(
            Args args,
            TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps,
            WAkka.Common.Logger logger) {

            this.args = args;
            this.ps = ps;
            this.logger = logger;
        }

        /// <summary>
        /// Each invocation calls saveActor again with the given index and dispatcher, which builds
        /// a fresh MyClosure and SaveActorClosure, and then applies the message to the result.
        /// </summary>
        public override HandleMessagesResult<tmsg, Unit> Invoke(int index, IActorRef<PlateQuickMeasurementMsg> curDispatcher, object msg) {
            return saveActor<tmsg>(args, ps, logger, index, curDispatcher).Invoke(msg);
        }
    }

    /// <summary>
    /// Deferred value for pickFirstResult: Some of the captured measurement is only built when
    /// Invoke is called.
    /// </summary>
    private sealed class CliClosure4 : FSharpFunc<Unit, FSharpOption<MeasurementResult>> {
        public MeasurementResult res;

        public CliClosure4(MeasurementResult res) {
            this.res = res;
        }

        public override FSharpOption<MeasurementResult> Invoke(Unit unitVar0) {
            return FSharpOption<MeasurementResult>.Some(res);
        }
    }

    /// <summary>
    /// Solvent predicate for TryFind. String.Equals(string, string) is ordinal and case-sensitive,
    /// and two null names count as equal.
    /// </summary>
    private sealed class CliClosure5 : FSharpFunc<DynamoCore.Common.Solvents.Solvent, bool> {
        public Args args;

        public CliClosure5(Args args) {
            this.args = args;
        }

        public override bool Invoke(Solvent s) {
            return String.Equals(s.name, args.solventName);
        }
    }

    /// <summary>
    /// Entry point. The instrument must carry DLS constants and the solvent must exist; only then
    /// does the measurement run. On failure the client is told and an Error is returned, so no
    /// actor is started.
    /// </summary>
    public static FSharpResult<IActorRef<tmsg>, string> startPlateQuickMeasurement<tmsg>(
        Args args) {
        
        // If dlsConstants is None, the result is an error with the text "Attempt to take dls
        // measurement with no DLS".
        var instrumentWithConsts = Result.requireSome("Attempt to take dls measurement with no DLS", args.instrument.selected.info.constants.dlsConstants);
        // The solvent check runs only when the constants are present. A missing-constants error
        // skips it and passes through unchanged.
        var confirmed = instrumentWithConsts switch {
            {IsOk: true, ResultValue: var insConsts} => confirmInstrumentSetup(args, args.instrument, insConsts),
            {ErrorValue: var e} => FSharpResult<InstrumentSetup<DlsConstants, Instrument, Solvent>, string>.NewError(e)
        };
        
        switch(confirmed) {
            case {IsError: true, ErrorValue: var e }:
                // Sends two updates in order: the workflow store gets the missing-information
                // state with the error text, and the instrument store is told that plate
                // collection is not running.
                args.dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewPlateQuickMeasurementState(PlateQuickMeasurementState.NewPlateQuickMeasMissingInstrumentInfo(e))));
                args.dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewPlateMeasurementState(PlateMeasurementState.NotCollecting)));
                return FSharpResult<IActorRef<tmsg>, string>.NewError(e);
            default: 
                // On success, runPlateQuickMeasurement receives the args, the whole Ok result and
                // null as its third argument.
                return runPlateQuickMeasurement<tmsg>(args, confirmed, null);

        }
    }
}
