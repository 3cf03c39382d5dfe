/*
 * Starts a plate DLS measurement for one client and sends its progress and outcome back to that
 * client as ClientMsg values. startPlateWorkflow runs a chain of startup steps: it checks for an
 * instrument, then for DLS constants, validates the user parameters, builds per-well parameters
 * from the trait template, checks that the experiment file does not exist yet, and starts the
 * saving actor and then the main actor. Each step passes its result to the next or returns the
 * first error string. Each run starts two pub/sub systems, one for Cancel messages and one for
 * saving-actor status, and every later failure path stops both. A dispatcher actor keeps an
 * immutable DispatcherState, rebuilt on every change, and handles saving-actor responses; on a
 * final response it sends the client the file name and final state and disarms a 20-second saving
 * timeout.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using DynamoParametrisation = TORRETO.DynamoCore.Common;
using Position = TORRETO.DynamoCore.Instrument.PlateTypes.Position;
using ICancelable = Akka.Actor.ICancelable;
using IActorRefFactory = Akka.Actor.IActorRefFactory;
using Logger = WAkka.Common.Logger;
using Props = WAkka.Common.Props;
using CommonActions = WAkka.Common.CommonActions;
using SimpleActions = WAkka.Simple.Actions;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using SavingActor = TORRETO.Dynamo.Management.Storage.ExperimentSavingActor;
using MeasTypes = TORRETO.DynamoCore.Collection.PlateMeasurementTypes;
using CollectionWorkflow = TORRETO.DynamoCore.Collection.Workflow;
using WorkflowTypes = TORRETO.DynamoCore.Collection.WorkflowTypes;
using CalculationTypes = TORRETO.DynamoCore.Calculation.CalculationTypes;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using InfoTypes = TORRETO.DynamoCore.Instrument.Info.Types;
using IDynamoDatabase = TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase;
using Shared = TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement;

public static partial class PlateMeasurement
{
    /// <summary>
    /// Maps a collection error to the message the client receives. Cancelled is not reported as an
    /// error: it returns NotCollecting at once, so a user cancel leaves the client idle rather than
    /// showing a fault. Every other listed tag becomes a MeasurementError wrapping the matching
    /// front-end case. Any tag not listed falls to StateSetError, so an error case without its own
    /// branch reaches the client as StateSetError.
    /// </summary>
    public static Shared.ClientMsg translateError(MeasTypes.PlateDlsError error)
    {
        // Set by each branch that does not return and wrapped once at the end, so the client
        // envelope is built in one place.
        Shared.PlateMeasurementError measurementError;
        switch (error.Tag)
        {
            case Tags.PlateDlsError.Cancelled:
                return Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(Shared.PlateMeasurementState.NotCollecting));
            case Tags.PlateDlsError.DoorOpen:
                measurementError = Shared.PlateMeasurementError.DoorOpen;
                break;
            case Tags.PlateDlsError.LockoutFailed:
                measurementError = Shared.PlateMeasurementError.LockoutFailed;
                break;
            case Tags.PlateDlsError.AutoAttenuationFailedError:
                measurementError = Shared.PlateMeasurementError.AutoAttenuationFailedError;
                break;
            case Tags.PlateDlsError.MoveToWellFailed:
            {
                // MoveToWellFailed carries the plate's well count in Item1 and the stage position
                // at the failure in Item2. The count is converted to the front-end type, and a new
                // Shared.Position is built from the position's row and col.
                var fail = (MeasTypes.PlateDlsError.MoveToWellFailed)error;
                var curPos = fail.Item2;
                measurementError = Shared.PlateMeasurementError.NewMoveToWellFailed(
                    PlateCommon.translateWellCountToFrontEnd(fail.Item1),
                    new Shared.Position(curPos.row, curPos.col));
                break;
            }
            case Tags.PlateDlsError.StageMovedDuringCollection:
                measurementError = Shared.PlateMeasurementError.StageMovedDuringCollection;
                break;
            case Tags.PlateDlsError.LowN2Temperature:
            {
                var msg = (MeasTypes.PlateDlsError.LowN2Temperature)error;
                measurementError = Shared.PlateMeasurementError.NewLowN2Temperature(Common.convWithInfHandling(msg.target));
                break;
            }
            case Tags.PlateDlsError.StateChangedError:
                measurementError = Shared.PlateMeasurementError.StateChangedError;
                break;
            case Tags.PlateDlsError.WorkflowError:
            {
                var msg = (MeasTypes.PlateDlsError.WorkflowError)error;
                // The workflow error payload is passed to the client as it is.
                measurementError = Shared.PlateMeasurementError.NewWorkflowError(msg.Item);
                break;
            }
            default:
                measurementError = Shared.PlateMeasurementError.StateSetError;
                break;
        }

        // Wraps the chosen error in the same InstrumentStoreResponse / PlateMeasurementState
        // envelope that the Cancelled branch uses for NotCollecting, so the client reads both
        // through one message kind.
        return Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(Shared.PlateMeasurementState.NewMeasurementError(measurementError)));
    }

    /// <summary>
    /// Builds the message handler for the collection phase of one run. The handler captures every
    /// run value plus index and curDispatcher. It also receives handle, a generic function object
    /// that calls handleCollection again with the same run values but a caller-supplied index and
    /// dispatcher. A handler for another index and dispatcher can therefore be rebuilt while the
    /// run's file path, time stamp, saving actor and cancel pub/sub stay unchanged.
    /// </summary>
    internal static FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> handleCollection<b>(
        Args args,
        PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps,
        DateTime measTimeStamp,
        string filePath,
        IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor,
        Private.DispatcherParameters initialDispatcherPs,
        Logger logger,
        int index,
        IActorRef<MeasTypes.CollectionMsg> curDispatcher)
    {
        // handle is built from the run values alone and holds no index or dispatcher; those are
        // supplied each time it is applied, as HandleCollectionClosure.Invoke shows.
        FSharpTypeFunc handle = new HandleCollectionTypeFunc(args, ps, measTimeStamp, filePath, expSavingActor, initialDispatcherPs, logger);
        return new CollectionMsgHandler<b>(args, ps, measTimeStamp, filePath, expSavingActor, initialDispatcherPs, logger, index, curDispatcher, handle);
    }

    #region Startup Workflow

    /// <summary>
    /// Last step of the startup chain. It asks args.startExperimentSavingActor for a saving actor
    /// bound to the experiment file. It passes the plate user parameters, the selected instrument's
    /// info, the saving-status publisher and a callback that stops the saving-status pub/sub. The
    /// saving actor is started before the main actor so that its reference can be handed to
    /// startMainActor. The Ok value pairs the main actor with the saving actor.
    /// </summary>
    internal static FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string> startSavingActor<a>(
        Args args,
        Types.Instrument inst,
        MeasTypes.PlateMeasurementParameters calPs,
        PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps,
        PubSub.PubSubSystem<SavingActor.ExperimentSavingActorResponseMsg> savingStatusPs,
        DateTime measTimeStamp,
        string filePath,
        Unit unitVar)
    {
        FSharpResult<IActorRef<SavingActor.ExperimentSavingActorRequestMsg>, string> matchValue = args.startExperimentSavingActor.Invoke(
            new SavingActor.ExperimentSavingActorProps(args.parent, args.createDatabase,
                DynamoParametrisation.UserParameters.MeasurementUserParameters.NewPlatePs(calPs.userParameters),
                inst.selected.info, filePath, savingStatusPs.pub, new StopSavingStatusPubSub(savingStatusPs), null));

        // If the saving actor cannot start, the run ends here, so both pub/sub systems started in
        // startWithWellParameters are stopped. The underlying error text is only logged. The
        // returned message names the file path, e.g. path 'data/run1.db' gives 'Unable to access
        // database for the experiment file data/run1.db'.
        if (!matchValue.IsOk)
        {
            string eM = matchValue.ErrorValue;
            Private.logger.Error($"Failed to start experiment saving actor: {eM}");
            ps.stop.Invoke(null);
            savingStatusPs.stop.Invoke(null);

            return FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewError($"Unable to access database for the experiment file {filePath}");
        }

        IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor = matchValue.ResultValue;
        return FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewOk(
            new Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>(
                startMainActor<a>(args, inst, calPs, ps, savingStatusPs, measTimeStamp, filePath, expSavingActor), expSavingActor));
    }

    internal static FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string> startWithWellParameters<a>(
        Shared.UserPlateParameters userParams,
        Args args,
        Types.Instrument inst,
        InstrumentConstants.DlsConstants dlsConsts,
        FSharpList<DynamoParametrisation.UserParameters.WellParameters> wellParams)
    {
        // Collection name, also used with suffixes for the two pub/sub systems; e.g. clientId 3
        // and index 2 give 'plate-meas-3-2', 'plate-meas-3-2-ps' and
        // 'plate-meas-3-2-saving-status-ps'.
        string collectionName = $"plate-meas-{args.clientId}-{args.index}";
        DynamoParametrisation.UserParameters.PlateUserParameters plateParams = PlateUserParamsHandlers.translatePlateParametersToBackEnd(args.workflow, userParams, wellParams);

        // The laser wavelength goes into the measurement parameters. Without laser constants this
        // step throws an exception rather than returning an Error value, so a caller of
        // startPlateWorkflow receives an exception instead of an Error result and no NotCollecting
        // message is sent.
        FSharpOption<InstrumentConstants.LaserConstants> laser = inst.selected.info.constants.laser;
        if (laser == null)
        {
            throw new Exception("No laser wavelength available");
        }

        // Capabilities are read from args.instrument, not from inst; None is passed on when
        // args.instrument is None.
        FSharpOption<InfoTypes.InstrumentCapabilities> capabilities = args.instrument != null
            ? FSharpOption<InfoTypes.InstrumentCapabilities>.Some(args.instrument.Value.selected.info.capabilities)
            : null;

        // calPs is the one parameter set for the run. Its user parameters go to the saving actor
        // and the whole value goes to startMainActor.
        MeasTypes.PlateMeasurementParameters calPs = new MeasTypes.PlateMeasurementParameters(collectionName, plateParams, laser.Value.wavelength, dlsConsts,
            inst.selected.actions, inst.selected.data, inst.selected.dataPub, inst.selected.state, args.calcActor, capabilities);

        Private.logger.Info($"Running plate measurement with wellsParameters: {calPs.userParameters.wellsParameters}");
        Private.logger.Info($"Running plate measurement with plate: {calPs.userParameters.plate}");

        // Both pub/sub systems start before the file check, so every later failure must stop them.
        // The file-exists branch below and the saving-actor failure in startSavingActor both do
        // this.
        PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps = PubSub.startPubSubSystemAlwaysUpdateInitial<string, CollectionWorkflow.Cancel>(args.parent, FSharpOption<string>.Some($"plate-meas-{args.clientId}-{args.index}-ps"), null);
        PubSub.PubSubSystem<SavingActor.ExperimentSavingActorResponseMsg> savingStatusPs = PubSub.startPubSubSystemAlwaysUpdateInitial<string, SavingActor.ExperimentSavingActorResponseMsg>(args.parent, FSharpOption<string>.Some($"plate-meas-{args.clientId}-{args.index}-saving-status-ps"), null);
        // Local time of the run. It is used in a generated experiment name and published later
        // with the new experiment file.
        DateTime timeStamp = DateTime.Now;
        string experimentName = args.wfParams.resultName;
        // When resultName equals "", a name is generated from the workflow and the time stamp; any
        // other name is used exactly as given.
        string expName = string.Equals(experimentName, "") ? Shared.makeResultName(args.workflow, timeStamp) : experimentName;
        // The experiment name is turned into a path by the caller-supplied function. The same path
        // is checked here, passed to the saving actor and used later for the reported collection
        // name.
        string expFilePath = args.getExpFilePath.Invoke(expName);

        FSharpResult<Unit, string> validateFileExists;
        // An existing file is never overwritten. The run is refused with a message asking for
        // another name, and both pub/sub systems are stopped first, since the run ends here.
        if (File.Exists(expFilePath))
        {
            Private.logger.Error($"Experiment file {expFilePath} already exists.");
            ps.stop.Invoke(null);
            savingStatusPs.stop.Invoke(null);
            validateFileExists = FSharpResult<Unit, string>.NewError("Experiment file already exists, please choose a different name or delete the existing file.");
        }
        else
        {
            validateFileExists = FSharpResult<Unit, string>.NewOk(null);
        }

        // Only an Ok check goes on to start the saving actor; the Unit value is passed along to
        // startSavingActor.
        return validateFileExists.IsOk
            ? startSavingActor<a>(args, inst, calPs, ps, savingStatusPs, timeStamp, expFilePath, validateFileExists.ResultValue)
            : FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewError(validateFileExists.ErrorValue);
    }

    /// <summary>
    /// Builds per-well parameters once the user parameters have passed validation. The solvent list
    /// is the user's own solvents, translated to back-end form, followed by args.solvents.
    /// solventLookUpByName takes the first name match, so a user solvent hides an args.solvents
    /// entry with the same name. A well that fails, for example with no solvent or an unknown
    /// solvent, stops the run with that well's error.
    /// </summary>
    internal static FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string> startWithValidatedParameters<a>(
        Shared.UserPlateParameters userParams,
        Args args,
        Types.Instrument inst,
        InstrumentConstants.DlsConstants dlsConsts,
        Private.Constants constants,
        Unit _arg3)
    {
        Private.ValidationInputParameters inputParams = new Private.ValidationInputParameters(
            Operators.op_Append(ListModule.Map<Shared.Solvent, DynamoParametrisation.Solvents.Solvent>(SolventToBackEnd.Instance, args.wfParams.userSolvents), args.solvents),
            args.workflow, userParams.wellCount, userParams.samples);
        // collectWellParameters starts from an empty accumulator and walks
        // userParams.selectedWells in order.
        FSharpResult<FSharpList<DynamoParametrisation.UserParameters.WellParameters>, string> matchValue = Private.collectWellParameters(inputParams, constants, userParams.plateTraitTemplate, userParams.selectedWells, FSharpList<DynamoParametrisation.UserParameters.WellParameters>.Empty);

        if (!matchValue.IsOk)
        {
            return FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewError(matchValue.ErrorValue);
        }

        return startWithWellParameters<a>(userParams, args, inst, dlsConsts, matchValue.ResultValue);
    }

    /// <summary>
    /// Gathers the SLS and laser constants that are used later for per-well SLS parameters, then
    /// runs validateUserParameters. Wells are translated only when validation passes. A bad
    /// starting temperature, ramp, acquisition time or count, or an empty well selection is
    /// therefore reported before any per-well work or actor start.
    /// </summary>
    internal static FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string> startWithDlsConstants<a>(
        Shared.UserPlateParameters userParams,
        Args args,
        Types.Instrument inst,
        InstrumentConstants.DlsConstants dlsConsts)
    {
        FSharpOption<InstrumentConstants.SlsConstants> slsConstants = inst.selected.info.constants.slsConstants;
        // The laser constants are kept as an option here; a missing laser only changes the
        // wavelength class used for SLS, while startWithWellParameters throws for it.
        Private.Constants constants = new Private.Constants(slsConstants, inst.selected.info.constants.laser);
        FSharpResult<Unit, string> vValue = Private.validateUserParameters(userParams);

        if (!vValue.IsOk)
        {
            return FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewError(vValue.ErrorValue);
        }

        return startWithValidatedParameters<a>(userParams, args, inst, dlsConsts, constants, vValue.ResultValue);
    }

    internal static FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string> startWithInstrument<a>(
        Shared.UserPlateParameters userParams,
        Args args,
        Types.Instrument inst)
    {
        // DLS constants are required; without them the run fails with 'Attempt to take dls
        // measurement with no DLS' before any validation.
        FSharpResult<InstrumentConstants.DlsConstants, string> dlsConstsOption = FsToolkit.ErrorHandling.Result.requireSome<string, InstrumentConstants.DlsConstants>("Attempt to take dls measurement with no DLS", inst.selected.info.constants.dlsConstants);
        if (!dlsConstsOption.IsOk)
        {
            return FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewError(dlsConstsOption.ErrorValue);
        }

        return startWithDlsConstants<a>(userParams, args, inst, dlsConstsOption.ResultValue);
    }

    /// <summary>
    /// Entry point. Requires an instrument in args, then runs the startup chain. On any Error
    /// result the client is sent NotCollecting before the error is returned, so its plate
    /// measurement state goes back to idle whichever step failed. The Ok value is the main actor
    /// paired with the experiment saving actor.
    /// </summary>
    public static FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string> startPlateWorkflow<a>(
        Args args,
        Shared.UserPlateParameters userParams)
    {
        // With args.instrument None the chain stops here with 'Attempt to take dls measurement
        // with no instrument'.
        FSharpResult<Types.Instrument, string> instVal = FsToolkit.ErrorHandling.Result.requireSome<string, Types.Instrument>("Attempt to take dls measurement with no instrument", args.instrument);

        FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string> matchValue = instVal.IsOk
            ? startWithInstrument<a>(userParams, args, instVal.ResultValue)
            : FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewError(instVal.ErrorValue);

        if (!matchValue.IsOk)
        {
            string msg = matchValue.ErrorValue;

            // Sent for every Error result, whether it comes from the instrument check, validation,
            // well translation, the file check or the saving actor start.
            args.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(Shared.PlateMeasurementState.NotCollecting)));
            return FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewError(msg);
        }

        return FSharpResult<Tuple<IActorRef<a>, IActorRef<SavingActor.ExperimentSavingActorRequestMsg>>, string>.NewOk(matchValue.ResultValue);
    }

    #endregion

    /// <summary>
    /// Immutable record of everything one plate run needs from its caller. Besides plain values it
    /// carries the functions that create the database, map an experiment name to a file path,
    /// publish a finished experiment file, start the saving actor, send messages to the client and
    /// start the measurement itself.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Args
    {
        #region Args

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IActorRefFactory parent { get; }

        /// <summary>
        /// clientId and index are built into the collection name, both pub/sub names and the
        /// dispatcher actor name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int clientId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int index { get; }

        /// <summary>
        /// None makes startPlateWorkflow fail at once.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<Types.Instrument> instrument { get; }

        /// <summary>
        /// Placed after the user's own solvents from wfParams.userSolvents, so a user solvent with
        /// the same name is found first.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpList<DynamoParametrisation.Solvents.Solvent> solvents { get; }

        /// <summary>
        /// In the code here only resultName and userSolvents are read from this value; every other
        /// plate setting comes from the userParams argument of startPlateWorkflow.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public Shared.UserPlateParameters wfParams { get; }

        /// <summary>
        /// Front-end workflow. It is used to translate plate parameters, to generate a result name,
        /// and as the base workflow for each well's SLS parameters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public Shared.Workflow workflow { get; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpFunc<string, IDynamoDatabase> createDatabase { get; }

        /// <summary>
        /// Maps the experiment name, given or generated, to the file path that is checked for
        /// existence and handed to the saving actor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpFunc<string, string> getExpFilePath { get; }

        /// <summary>
        /// Called once saving is done, with the run's time stamp, the instrument type, the file
        /// name without folder or extension, and the back-end workflow.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpFunc<Tuple<DateTime, InfoTypes.InstrumentType, string, DynamoParametrisation.UserParameters.Workflow>, Unit> publishNewExpFile { get; }

        /// <summary>
        /// Its Error text is only logged by startSavingActor, which returns a message naming the
        /// file path instead.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpFunc<SavingActor.ExperimentSavingActorProps, FSharpResult<IActorRef<SavingActor.ExperimentSavingActorRequestMsg>, string>> startExperimentSavingActor { get; }

        /// <summary>
        /// Passed into the measurement parameters unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public IActorRef<CalculationTypes.CalculationMsg> calcActor { get; }

        /// <summary>
        /// Sends a message to this client; startPlateWorkflow uses it to send NotCollecting when
        /// startup fails.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FSharpFunc<Shared.ClientMsg, Unit> dispatch { get; }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub { get; }

        /// <summary>
        /// Curried in this order: parent factory, then measurement parameters, then the actor that
        /// receives CollectionMsg values; it returns the actor that accepts Cancel.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public FSharpFunc<IActorRefFactory, FSharpFunc<MeasTypes.PlateMeasurementParameters,
            FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, IActorRef<CollectionWorkflow.Cancel>>>> startMeasurement { get; }

        public Args(IActorRefFactory parent,
            int clientId,
            int index,
            FSharpOption<Types.Instrument> instrument,
            FSharpList<DynamoParametrisation.Solvents.Solvent> solvents,
            Shared.UserPlateParameters wfParams,
            Shared.Workflow workflow,
            FSharpFunc<string, IDynamoDatabase> createDatabase,
            FSharpFunc<string, string> getExpFilePath,
            FSharpFunc<Tuple<DateTime, InfoTypes.InstrumentType, string, DynamoParametrisation.UserParameters.Workflow>, Unit> publishNewExpFile,
            FSharpFunc<SavingActor.ExperimentSavingActorProps, FSharpResult<IActorRef<SavingActor.ExperimentSavingActorRequestMsg>, string>> startExperimentSavingActor,
            IActorRef<CalculationTypes.CalculationMsg> calcActor,
            FSharpFunc<Shared.ClientMsg, Unit> dispatch,
            IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub,
            FSharpFunc<IActorRefFactory, FSharpFunc<MeasTypes.PlateMeasurementParameters,
                FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, IActorRef<CollectionWorkflow.Cancel>>>> startMeasurement)
        {
            this.parent = parent;
            this.clientId = clientId;
            this.index = index;
            this.instrument = instrument;
            this.solvents = solvents;
            this.wfParams = wfParams;
            this.workflow = workflow;
            this.createDatabase = createDatabase;
            this.getExpFilePath = getExpFilePath;
            this.publishNewExpFile = publishNewExpFile;
            this.startExperimentSavingActor = startExperimentSavingActor;
            this.calcActor = calcActor;
            this.dispatch = dispatch;
            this.workflowAlarmPub = workflowAlarmPub;
            this.startMeasurement = startMeasurement;
        }

        /// <summary>
        /// Formats the record with the F# %+A structural printer, which prints field names with
        /// their values.
        /// </summary>
        public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<Args, string>, Unit, string, string, Args>("%+A")).Invoke(this);

        #endregion
    }

    #region StartupFunctions

    /// <summary>
    /// Function object over ParametersHandlers.translateSolventToBackEnd. It holds no state, so the
    /// single shared Instance can be handed to ListModule.Map.
    /// </summary>
    [Serializable]
    internal sealed class SolventToBackEnd : FSharpFunc<Shared.Solvent, DynamoParametrisation.Solvents.Solvent>
    {
        [DebuggerNonUserCode]
        internal SolventToBackEnd() { }

        public override DynamoParametrisation.Solvents.Solvent Invoke(Shared.Solvent solvent)
        {
            return ParametersHandlers.translateSolventToBackEnd(solvent);
        }

        internal static readonly SolventToBackEnd Instance = new SolventToBackEnd();
    }

    /// <summary>
    /// Callback given to the saving actor's props. When invoked, it logs and then stops the
    /// saving-status pub/sub that it was built with.
    /// </summary>
    [Serializable]
    internal sealed class StopSavingStatusPubSub : FSharpFunc<Unit, Unit>
    {
        public PubSub.PubSubSystem<SavingActor.ExperimentSavingActorResponseMsg> savingStatusPs;

        [DebuggerNonUserCode]
        internal StopSavingStatusPubSub(PubSub.PubSubSystem<SavingActor.ExperimentSavingActorResponseMsg> savingStatusPs)
        {
            this.savingStatusPs = savingStatusPs;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Private.logger.Info("Stopping savingStatusPs pubsub");
            return savingStatusPs.stop.Invoke(null);
        }
    }

    /// <summary>
    /// Generic function value holding the run's fixed values. Specialize&lt;b&gt; returns a
    /// HandleCollectionClosure for message type b, which takes an index, a dispatcher and a message
    /// and rebuilds the handler through handleCollection. The closure keeps a reference back to
    /// this object and reads the run values from it.
    /// </summary>
    [Serializable]
    internal sealed class HandleCollectionTypeFunc : FSharpTypeFunc
    {
        public Args args;

        public PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps;

        public DateTime measTimeStamp;

        public string filePath;

        public IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor;

        /// <summary>
        /// Held unchanged in every handler that is rebuilt through this object, whatever index or
        /// dispatcher is supplied.
        /// </summary>
        public Private.DispatcherParameters initialDispatcherPs;

        public Logger logger;

        [DebuggerNonUserCode]
        internal HandleCollectionTypeFunc(Args args, PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps, DateTime measTimeStamp, string filePath, IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor, Private.DispatcherParameters initialDispatcherPs, Logger logger)
        {
            this.args = args;
            this.ps = ps;
            this.measTimeStamp = measTimeStamp;
            this.filePath = filePath;
            this.expSavingActor = expSavingActor;
            this.initialDispatcherPs = initialDispatcherPs;
            this.logger = logger;
        }

        [DebuggerNonUserCode]
        public override object Specialize<b>()
        {
            return new HandleCollectionClosure<b>(args, ps, measTimeStamp, filePath, expSavingActor, initialDispatcherPs, logger, this);
        }
    }

    /// <summary>
    /// Three-argument closure taking an index, a dispatcher and a message. Each call rebuilds the
    /// collection handler with handleCollection and applies it to the message at once, so the
    /// handler for a given index and dispatcher is created again for each message rather than kept.
    /// </summary>
    [Serializable]
    internal sealed class HandleCollectionClosure<b> : OptimizedClosures.FSharpFunc<int, IActorRef<MeasTypes.CollectionMsg>, object, SimpleActions.HandleMessagesResult<b, Unit>>
    {
        public Args args;

        public PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps;

        public DateTime measTimeStamp;

        public string filePath;

        public IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor;

        public Private.DispatcherParameters initialDispatcherPs;

        public Logger logger;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public HandleCollectionTypeFunc handle;

        [DebuggerNonUserCode]
        internal HandleCollectionClosure(Args args, PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps, DateTime measTimeStamp, string filePath, IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor, Private.DispatcherParameters initialDispatcherPs, Logger logger, HandleCollectionTypeFunc handle)
        {
            this.args = args;
            this.ps = ps;
            this.measTimeStamp = measTimeStamp;
            this.filePath = filePath;
            this.expSavingActor = expSavingActor;
            this.initialDispatcherPs = initialDispatcherPs;
            this.logger = logger;
            this.handle = handle;
        }

        public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(
                int index, IActorRef<MeasTypes.CollectionMsg> curDispatcher, object msg)
        {
            // The run values come from handle, the owning type function. This closure's own fields
            // were set from the same constructor arguments, so they hold the same values.
            HandleCollectionTypeFunc h = this.handle;
            return handleCollection<b>(h.args, h.ps, h.measTimeStamp, h.filePath, h.expSavingActor, h.initialDispatcherPs, h.logger, index, curDispatcher).Invoke(msg);
        }
    }

    /// <summary>
    /// Narrows a handler over object to a handler over b. The b value is passed to the wrapped
    /// handler unchanged, and it is boxed when b is a value type.
    /// </summary>
    [Serializable]
    internal sealed class TypedCollectionHandler<b> : FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo2;

        [DebuggerNonUserCode]
        internal TypedCollectionHandler(FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo2)
        {
            this.clo2 = clo2;
        }

        public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(b arg20)
        {
            return this.clo2.Invoke(arg20);
        }
    }

    /// <summary>
    /// Second stage of the curried form: applies the dispatcher to get an object handler, then
    /// wraps it in a TypedCollectionHandler for message type b.
    /// </summary>
    [Serializable]
    internal sealed class CollectionHandlerForDispatcher<b> : FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>>> clo1;

        [DebuggerNonUserCode]
        internal CollectionHandlerForDispatcher(FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>>> clo1)
        {
            this.clo1 = clo1;
        }

        public override FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>> Invoke(IActorRef<MeasTypes.CollectionMsg> arg10)
        {
            var clo2 = this.clo1.Invoke(arg10);
            return new TypedCollectionHandler<b>(clo2);
        }
    }

    /// <summary>
    /// Curried form of the specialized handle: an index, then a dispatcher, then a message of type
    /// b. Each call to Invoke specializes handle for b again. The cast holds because
    /// HandleCollectionClosure derives from the optimized three-argument F# closure, which is also
    /// a curried FSharpFunc taking an int first.
    /// </summary>
    [Serializable]
    internal sealed class CurriedCollectionHandler<b> : FSharpFunc<int, FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>>>
    {
        public FSharpTypeFunc handle;

        [DebuggerNonUserCode]
        internal CurriedCollectionHandler(FSharpTypeFunc handle)
        {
            this.handle = handle;
        }

        public override FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>> Invoke(int arg00)
        {
            var clo1 = (FSharpFunc<int, FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>>>>)this.handle.Specialize<b>();
            var clo2 = clo1.Invoke(arg00);
            return new CollectionHandlerForDispatcher<b>(clo2);
        }
    }

    [Serializable]
    internal sealed partial class CollectionMsgHandler<b> : FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>>
    {
        /// <summary>
        /// State of the collection-phase handler over object created by handleCollection. It keeps
        /// the run's fixed values, the current index and dispatcher, and handle, through which a
        /// handler for another index or dispatcher can be obtained.
        /// </summary>
        public Args args;

        public PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps;

        public DateTime measTimeStamp;

        public string filePath;

        public IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor;

        public Private.DispatcherParameters initialDispatcherPs;

        public Logger logger;

        /// <summary>
        /// Index of the current dispatcher; MainActorBody starts it at 1.
        /// </summary>
        public int index;

        public IActorRef<MeasTypes.CollectionMsg> curDispatcher;

        /// <summary>
        /// Generic rebuild function shared by every handler of the run; it holds no index or
        /// dispatcher of its own.
        /// </summary>
        public FSharpTypeFunc handle;

        [DebuggerNonUserCode]
        internal CollectionMsgHandler(Args args, PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps, DateTime measTimeStamp, string filePath, IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor, Private.DispatcherParameters initialDispatcherPs, Logger logger, int index, IActorRef<MeasTypes.CollectionMsg> curDispatcher, FSharpTypeFunc handle)
        {
            this.args = args;
            this.ps = ps;
            this.measTimeStamp = measTimeStamp;
            this.filePath = filePath;
            this.expSavingActor = expSavingActor;
            this.initialDispatcherPs = initialDispatcherPs;
            this.logger = logger;
            this.index = index;
            this.curDispatcher = curDispatcher;
            this.handle = handle;
        }
    }

    /// <summary>
    /// Body of the main actor. Given the actor's logger, it logs start-up and then hands every
    /// incoming message, typed as object, to the collection handler with index 1 and recv as the
    /// current dispatcher.
    /// </summary>
    [Serializable]
    internal sealed class MainActorBody : FSharpFunc<Logger, CommonActions.ActionBase<Unit, SimpleExtra>>
    {
        public Args args;

        public PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps;

        public DateTime measTimeStamp;

        public string filePath;

        public IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor;

        public Private.DispatcherParameters initialDispatcherPs;

        public IActorRef<MeasTypes.CollectionMsg> recv;

        [DebuggerNonUserCode]
        internal MainActorBody(Args args, PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps, DateTime measTimeStamp, string filePath, IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor, Private.DispatcherParameters initialDispatcherPs, IActorRef<MeasTypes.CollectionMsg> recv)
        {
            this.args = args;
            this.ps = ps;
            this.measTimeStamp = measTimeStamp;
            this.filePath = filePath;
            this.expSavingActor = expSavingActor;
            this.initialDispatcherPs = initialDispatcherPs;
            this.recv = recv;
        }

        public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(Logger logger)
        {
            logger.Debug("Started actor");
            return SimpleActions.Receive.HandleMessages<object, Unit>(handleCollection<object>(args, ps, measTimeStamp, filePath, expSavingActor, initialDispatcherPs, logger, 1, recv));
        }
    }

    [Serializable]
    internal sealed partial class StopMainActor : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Holds the run arguments and the main actor's reference; it carries no other state.
        /// </summary>
        public Args args;

        public IActorRef<object> main;

        [DebuggerNonUserCode]
        internal StopMainActor(Args args, IActorRef<object> main)
        {
            this.args = args;
            this.main = main;
        }
    }

    /// <summary>
    /// Callback for when the main actor stops. It logs the run index and stops the run's Cancel
    /// pub/sub.
    /// </summary>
    [Serializable]
    internal sealed class OnMainActorStopped : FSharpFunc<Unit, Unit>
    {
        public Args args;

        public PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps;

        [DebuggerNonUserCode]
        internal OnMainActorStopped(Args args, PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps)
        {
            this.args = args;
            this.ps = ps;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Private.logger.Info($"Workflow main actor stopped, index {this.args.index}");
            return this.ps.stop.Invoke(null);
        }
    }

    #endregion

    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Private
    {
        /// <summary>
        /// Logger of the Private module, used by startup, saving-actor failure, well translation
        /// and stop callbacks; the dispatcher actor uses its own named logger instead.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static NLog.Logger logger => h.q.Dynamo.ClientManagement.PlateMeasurement.logger;

        #region ExpSavings

        /// <summary>
        /// Disarms the saving timeout when a final saving response arrives. Only AllDoneMsgSent
        /// holds an ICancelable. SavingInProgress holds none, so nothing is done for it. Any
        /// exception from Cancel is ignored, so the caller always goes on to finish its response
        /// handling.
        /// </summary>
        internal static void handleExpSavingState(ExpSavingState state)
        {
            if (!state.IsAllDoneMsgSent) return;

            var state1 = (ExpSavingState.AllDoneMsgSent) state;
            ICancelable item = state1.item;
            try
            {
                item.Cancel();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region DispatcherActor

        /// <summary>
        /// Gets the running actor as an IActorRef&lt;DispatcherMsg&gt; and schedules
        /// TimedOutWaitingForSavingDone to it after 20 seconds. The returned ICancelable is the
        /// kind of value that ToAllDoneState and ContinueWithAllDone store in AllDoneMsgSent, and
        /// that handleExpSavingState cancels.
        /// </summary>
        internal static CommonActions.ActionBase<ICancelable, SimpleExtra> scheduleSavingTimeout(Unit unitVar0)
        {
            return CommonActions.bindBase<IActorRef<DispatcherMsg>, ICancelable, SimpleExtra>(
                ScheduleTimeout.Instance, CommonActions.getActor<DispatcherMsg, SimpleExtra>());
        }

        /// <summary>
        /// Handles one response from the experiment saving actor. msg must be an
        /// ExperimentSavingActorResponseMsg, because the cast throws otherwise. Progress messages
        /// and unlisted responses keep the loop running. StoppingDueToError, DoneSaving and
        /// CancelSaving end it with IsDone after disarming the saving timeout. Only DoneSaving
        /// reports the file name and publishes the new experiment file.
        /// </summary>
        internal static SimpleActions.HandleMessagesResult<b, Unit> handleSavingResponse<b>(
            DispatcherParameters ps, NLog.Logger logger, DispatcherState state, object msg, Unit unitVar)
        {
            var response = (SavingActor.ExperimentSavingActorResponseMsg)msg;
            switch (response.Tag)
            {
                case Tags.ExperimentSavingActorResponseMsg.SavingMeasurementDone:
                {
                    var measurementDone = (SavingActor.ExperimentSavingActorResponseMsg.SavingMeasurementDone)response;
                    var totalCount = measurementDone.totalCount;
                    var measCount = measurementDone.measCount;
                    // e.g. measCount 3 and totalCount 96 log 'Experiment saving measurement done:
                    // 3/96'.
                    logger.Info($"Experiment saving measurement done: {measCount}/{totalCount}");
                    return SimpleActions.HandleMessagesResult<b, Unit>.Continue;
                }
                case Tags.ExperimentSavingActorResponseMsg.StoppingDueToError:
                {
                    var error = (SavingActor.ExperimentSavingActorResponseMsg.StoppingDueToError)response;
                    var exception = error.Item;

                    logger.Error($"Experiment saving error: {exception}");
                    // The client sees FailedToSaveExperimentFile whatever error the collection
                    // itself ended with; a stored errorStatus is not sent on this path.
                    ps.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(
                        Shared.PlateMeasurementState.NewMeasurementError(Shared.PlateMeasurementError.FailedToSaveExperimentFile))));

                    handleExpSavingState(state.expSavingState);

                    return SimpleActions.HandleMessagesResult<b, Unit>.NewIsDone(null);
                }
                case Tags.ExperimentSavingActorResponseMsg.DoneSaving:
                {
                    logger.Info("Experiment saving done");

                    // The reported collection name is the file name without folder or extension;
                    // e.g. 'data/run1.db' gives 'run1'. The same value is published further down.
                    var fileName = Path.GetFileNameWithoutExtension(ps.filePath);
                    // Sent before the final state, so the client has the collection name before it
                    // leaves the saving state.
                    ps.dispatch.Invoke(Shared.ClientMsg.NewResultStoreResponse(Shared.ResultStoreResponseMsg.NewCollectionName(fileName)));

                    // Among the state changes shown here, only WaitForSavingDoneAfterError sets
                    // errorStatus, to translateError of the collection error, and the others carry
                    // it over. With it set, the client gets that message; otherwise it gets
                    // NotCollecting.
                    var errStatus = state.errorStatus;
                    if (errStatus != null)
                    {
                        ps.dispatch.Invoke(errStatus.Value);
                    }
                    else
                    {
                        ps.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(
                            Shared.PlateMeasurementState.NotCollecting)));
                    }

                    logger.Debug($"Dispatching finished measurements with filename {fileName}");

                    // Uses the run's time stamp and instrument type from the dispatcher
                    // parameters; the front-end workflow is translated to its back-end form first.
                    ps.args.publishNewExpFile.Invoke(new Tuple<DateTime, InfoTypes.InstrumentType, string, DynamoParametrisation.UserParameters.Workflow>(ps.measTimeStamp, ps.instType, fileName, ParametersHandlers.translateWorkflowToBackEnd(ps.args.workflow)));

                    // The timeout is disarmed last, after all client messages and the publish.
                    handleExpSavingState(state.expSavingState);

                    return SimpleActions.HandleMessagesResult<b, Unit>.NewIsDone(null);
                }
                case Tags.ExperimentSavingActorResponseMsg.CancelSaving:
                    logger.Info("Experiment saving cancelled");

                    // A cancelled save sends the client nothing here; it only disarms the timeout
                    // and ends the loop.
                    handleExpSavingState(state.expSavingState);

                    return SimpleActions.HandleMessagesResult<b, Unit>.NewIsDone(null);
                // Any other response is logged and ignored, so the loop keeps running.
                default:
                    logger.Info("Experiment saving info done");
                    return SimpleActions.HandleMessagesResult<b, Unit>.Continue;
            }
        }

        /// <summary>
        /// Builds the dispatcher's handler for a given state. The state is captured in the returned
        /// handler, and nothing is mutated. A state change is made by calling dispatcherLoop again
        /// with a new DispatcherState, as WaitForSavingDone, WaitForSavingDoneAfterError and
        /// ContinueWithAllDone do. The type function lets a handler rebuild itself for another
        /// state through DispatcherLoopClosure.
        /// </summary>
        internal static FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> dispatcherLoop<b>(DispatcherParameters ps,
            NLog.Logger logger, DispatcherState state)
        {
            FSharpTypeFunc loop = new DispatcherLoopTypeFunc(ps, logger);
            return new DispatcherMessageHandler<b>(ps, logger, state, loop);
        }

        /// <summary>
        /// Spawns one dispatcher actor for the run, without persistence. Its name carries clientId,
        /// index and the dispatcher index; e.g. clientId 3, index 2 and ps.index 1 give
        /// 'plate-meas-3-2-recv-1'. Akka requires child names to be unique under one parent, so
        /// each dispatcher of a run needs a distinct ps.index. The body receives the actor's own
        /// reference typed for saving-actor responses.
        /// </summary>
        internal static IActorRef<a> startDispatcher<a>(DispatcherParameters ps)
        {
            // A named logger for this dispatcher, passed to every handler built for it instead of
            // the module logger.
            NLog.Logger logger = NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.PlateMeasurement.startDispatcher");
            return WAkka.Simple.spawnNotPersisted<a>(ps.args.parent,
                Props.Named($"plate-meas-{ps.args.clientId}-{ps.args.index}-recv-{ps.index}"),
                CommonActions.bindBase<IActorRef<SavingActor.ExperimentSavingActorResponseMsg>, Unit, SimpleExtra>(
                    new DispatcherBody(ps, logger), CommonActions.getActor<SavingActor.ExperimentSavingActorResponseMsg, SimpleExtra>()));
        }

        /// <summary>
        /// Two-case message type: Stop, and TimedOutWaitingForSavingDone, which
        /// scheduleSavingTimeout sends to the dispatcher after 20 seconds. Each case has one shared
        /// instance, so equality, ordering and hashing all work from the tag alone.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class DispatcherMsg : IEquatable<DispatcherMsg>, IStructuralEquatable,
            IComparable<DispatcherMsg>, IComparable, IStructuralComparable
        {
            public static class Tags { public const int Stop = 0; public const int TimedOutWaitingForSavingDone = 1; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly DispatcherMsg _unique_Stop = new DispatcherMsg(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly DispatcherMsg _unique_TimedOutWaitingForSavingDone = new DispatcherMsg(1);

            [DebuggerNonUserCode]
            internal DispatcherMsg(int _tag)
            {
                this._tag = _tag;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static DispatcherMsg Stop => _unique_Stop;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsStop => Tag == 0;

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static DispatcherMsg TimedOutWaitingForSavingDone => _unique_TimedOutWaitingForSavingDone;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsTimedOutWaitingForSavingDone => Tag == 1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag => _tag;

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => PrintFormatToString(new PrintfFormat<FSharpFunc<DispatcherMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<DispatcherMsg, string>, Unit, string, string, DispatcherMsg>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by tag; e.g. Stop (0) compared with TimedOutWaitingForSavingDone (1) gives 0
            /// - 1 = -1, and an instance compared with null gives 1.
            /// </summary>
            public int CompareTo(DispatcherMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tag1 = _tag;
                        var tag2 = obj._tag;

                        return tag1 == tag2 ? 0 : tag1 - tag2;
                    }

                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // Casts the argument, so any argument that is not a DispatcherMsg throws
                // InvalidCastException.
                return CompareTo((DispatcherMsg) obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                DispatcherMsg dispatcherMsg = (DispatcherMsg) obj;

                if (this != null)
                {
                    if ((DispatcherMsg) obj != null)
                    {
                        var tag1 = _tag;
                        var tag2 = dispatcherMsg._tag;

                        return tag1 == tag2 ? 0 : tag1 - tag2;
                    }

                    return 1;
                }

                return (DispatcherMsg) obj != null ? -1 : 0;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag itself: 0 for Stop, 1 for TimedOutWaitingForSavingDone.
                if (this != null) return _tag;

                return 0;
            }

            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    DispatcherMsg dispatcherMsg = obj as DispatcherMsg;
                    if (dispatcherMsg != null)
                    {
                        var tag1 = _tag;
                        var tag2 = dispatcherMsg._tag;

                        return tag1 == tag2;
                    }

                    return false;
                }
                return obj == null;
            }

            public bool Equals(DispatcherMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tag1 = _tag;
                        var tag2 = obj._tag;

                        return tag1 == tag2;
                    }

                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                var dispatcherMsg = obj as DispatcherMsg;
                return dispatcherMsg != null && Equals(dispatcherMsg);
            }
        }

        /// <summary>
        /// Whether the dispatcher has a saving timeout armed. SavingInProgress is a single shared
        /// instance that holds no timer. AllDoneMsgSent carries the ICancelable of the scheduled
        /// TimedOutWaitingForSavingDone, which handleExpSavingState cancels.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal abstract class ExpSavingState : IEquatable<ExpSavingState>, IStructuralEquatable
        {
            public static class Tags { public const int SavingInProgress = 0; public const int AllDoneMsgSent = 1; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ExpSavingState _unique_SavingInProgress = new _SavingInProgress();

            [DebuggerNonUserCode]
            internal ExpSavingState()
            {
            }

            #region States

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static ExpSavingState SavingInProgress => _unique_SavingInProgress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsSavingInProgress => this is _SavingInProgress;

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static ExpSavingState NewAllDoneMsgSent(ICancelable item) => new AllDoneMsgSent(item);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsAllDoneMsgSent => this is AllDoneMsgSent;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    // The tag comes from the subclass: 1 for AllDoneMsgSent and 0 for anything
                    // else, which is SavingInProgress.
                    return this is AllDoneMsgSent ? 1 : 0;
                }
            }

            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(SavingInProgressProxy))]
            internal class _SavingInProgress : ExpSavingState
            {
                [DebuggerNonUserCode]
                internal _SavingInProgress()
                {
                }
            }

            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(AllDoneMsgSentProxy))]
            internal class AllDoneMsgSent : ExpSavingState
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ICancelable item;

                [DebuggerNonUserCode]
                internal AllDoneMsgSent(ICancelable item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal ICancelable Item => item;
            }

            [SpecialName]
            internal class SavingInProgressProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal _SavingInProgress _obj;

                [DebuggerNonUserCode]
                public SavingInProgressProxy(_SavingInProgress obj)
                {
                    _obj = obj;
                }
            }

            /// <summary>
            /// Debugger view of AllDoneMsgSent that shows its ICancelable as Item.
            /// </summary>
            [SpecialName]
            internal class AllDoneMsgSentProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal AllDoneMsgSent _obj;

                [DebuggerNonUserCode]
                public AllDoneMsgSentProxy(AllDoneMsgSent obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public ICancelable Item => _obj.item;
            }

            #endregion

            #region Show

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => PrintFormatToString(new PrintfFormat<FSharpFunc<ExpSavingState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<ExpSavingState, string>, Unit, string, string, ExpSavingState>("%+A")).Invoke(this);

            #endregion

            #region Equality

            /// <summary>
            /// AllDoneMsgSent mixes the hash of its ICancelable into a seed of 1; SavingInProgress
            /// hashes to 0, which is its tag.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (this is AllDoneMsgSent)
                    {
                        var state = (AllDoneMsgSent) this;
                        var num = 1;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, state.item) + ((num << 6) + (num >> 2)));

                        return num;
                    }
                    return this is AllDoneMsgSent ? 1 : 0;
                }

                return 0;
            }

            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Two values are equal only when they are the same case. Two AllDoneMsgSent values
            /// compare their ICancelable with the supplied comparer, and two SavingInProgress
            /// values are always equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ExpSavingState expSavingState = obj as ExpSavingState;
                    if (expSavingState != null)
                    {
                        var i1 = this is AllDoneMsgSent ? 1 : 0;
                        var i2 = expSavingState is AllDoneMsgSent ? 1 : 0;

                        if (i1 == i2)
                        {
                            if (this is AllDoneMsgSent)
                            {
                                AllDoneMsgSent state1 = (AllDoneMsgSent)this;
                                AllDoneMsgSent state2 = (AllDoneMsgSent)expSavingState;

                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                                    state1.item, state2.item);
                            }
                            return true;
                        }

                        return false;
                    }

                    return false;
                }
                return obj == null;
            }

            public bool Equals(ExpSavingState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this is AllDoneMsgSent ? 1 : 0;
                        int i2 = obj is AllDoneMsgSent ? 1 : 0;

                        if (num == i2)
                        {
                            if (this is AllDoneMsgSent)
                            {
                                AllDoneMsgSent state1 = (AllDoneMsgSent)this;
                                AllDoneMsgSent state2 = (AllDoneMsgSent)obj;

                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(state1.item, state2.item);
                            }
                            return true;
                        }
                        return false;
                    }

                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                ExpSavingState expSavingState = obj as ExpSavingState;
                return expSavingState != null && Equals(expSavingState);
            }

            #endregion
        }

        /// <summary>
        /// Immutable dispatcher state. errorStatus is the client message sent instead of
        /// NotCollecting once saving is done. expSavingState says whether a saving timeout is
        /// armed. Every change builds a new value and a new handler through dispatcherLoop.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class DispatcherState : IEquatable<DispatcherState>, IStructuralEquatable
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpOption<Shared.ClientMsg> errorStatus { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal ExpSavingState expSavingState { get; }

            internal DispatcherState(FSharpOption<Shared.ClientMsg> errorStatus, ExpSavingState expSavingState)
            {
                this.errorStatus = errorStatus;
                this.expSavingState = expSavingState;
            }

            public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<DispatcherState, string>, Unit, string, string, DispatcherState>("%+A")).Invoke(this);

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    // The hash folds in expSavingState before errorStatus, while Equals checks
                    // errorStatus first. Equal states still hash alike, because both orders use
                    // the same two fields.
                    num = -1640531527 + (expSavingState.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, errorStatus) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    DispatcherState other = obj as DispatcherState;
                    if (other != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, errorStatus, other.errorStatus))
                        {
                            return expSavingState.Equals((object)other.expSavingState, comp);
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public bool Equals(DispatcherState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(errorStatus, obj.errorStatus))
                        {
                            return expSavingState.Equals(obj.expSavingState);
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                var other = obj as DispatcherState;
                return other != null && Equals(other);
            }
        }

        /// <summary>
        /// Fixed values for one dispatcher actor, not changed after construction.
        /// handleSavingResponse reads dispatch, filePath, measTimeStamp, instType and args from it.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class DispatcherParameters
        {
            /// <summary>
            /// Part of the dispatcher actor's name in startDispatcher, so it must differ between
            /// dispatchers of one run under the same parent.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal int index { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal PlateMeasurement.Args args { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal FSharpFunc<Shared.ClientMsg, Unit> dispatch { get; }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal DynamoParametrisation.UserParameters.PlateUserParameters userPs { get; }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal string filePath { get; }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal IActorRef<SavingActor.ExperimentSavingActorRequestMsg> savingActor { get; }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal IActorRef<PubSub.Subscribe<SavingActor.ExperimentSavingActorResponseMsg>> savingActorSub { get; }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            internal DateTime measTimeStamp { get; }

            /// <summary>
            /// Published with the new experiment file once saving is done.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            internal InfoTypes.InstrumentType instType { get; }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            internal IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub { get; }

            internal DispatcherParameters(int index,
                PlateMeasurement.Args args,
                FSharpFunc<Shared.ClientMsg, Unit> dispatch,
                DynamoParametrisation.UserParameters.PlateUserParameters userPs,
                string filePath,
                IActorRef<SavingActor.ExperimentSavingActorRequestMsg> savingActor,
                IActorRef<PubSub.Subscribe<SavingActor.ExperimentSavingActorResponseMsg>> savingActorSub,
                DateTime measTimeStamp,
                InfoTypes.InstrumentType instType,
                IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub)
            {
                this.index = index;
                this.args = args;
                this.dispatch = dispatch;
                this.userPs = userPs;
                this.filePath = filePath;
                this.savingActor = savingActor;
                this.savingActorSub = savingActorSub;
                this.measTimeStamp = measTimeStamp;
                this.instType = instType;
                this.workflowAlarmPub = workflowAlarmPub;
            }

            public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<DispatcherParameters, string>, Unit, string, string, DispatcherParameters>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Singleton step used by scheduleSavingTimeout. Given the dispatcher's own reference, it
        /// schedules TimedOutWaitingForSavingDone to it after 20 seconds and yields the ICancelable
        /// for that schedule.
        /// </summary>
        [Serializable]
        internal sealed class ScheduleTimeout : FSharpFunc<IActorRef<DispatcherMsg>, CommonActions.ActionBase<ICancelable, SimpleExtra>>
        {
            [DebuggerNonUserCode]
            internal ScheduleTimeout()
            {
            }

            public override CommonActions.ActionBase<ICancelable, SimpleExtra> Invoke(IActorRef<DispatcherMsg> self)
            {
                return CommonActions.schedule<DispatcherMsg, SimpleExtra>(TimeSpan.FromSeconds(20.0), self, DispatcherMsg.TimedOutWaitingForSavingDone);
            }

            internal static readonly ScheduleTimeout Instance = new ScheduleTimeout();
        }

        /// <summary>
        /// Generic handle for dispatcherLoop that holds only ps and logger. The state is supplied
        /// on each call, so one instance serves every state the dispatcher passes through.
        /// </summary>
        [Serializable]
        internal sealed class DispatcherLoopTypeFunc : FSharpTypeFunc
        {
            public DispatcherParameters ps;

            public NLog.Logger logger;

            [DebuggerNonUserCode]
            internal DispatcherLoopTypeFunc(DispatcherParameters ps, NLog.Logger logger)
            {
                this.ps = ps;
                this.logger = logger;
            }

            [DebuggerNonUserCode]
            public override object Specialize<b>()
            {
                return new DispatcherLoopClosure<b>(ps, logger, this);
            }
        }

        /// <summary>
        /// Two-argument closure taking a state and a message, returned by
        /// DispatcherLoopTypeFunc.Specialize. Each call rebuilds the handler for that state and
        /// applies it to the message.
        /// </summary>
        [Serializable]
        internal sealed class DispatcherLoopClosure<b> : OptimizedClosures.FSharpFunc<DispatcherState, object, SimpleActions.HandleMessagesResult<b, Unit>>
        {
            public DispatcherParameters ps;

            public NLog.Logger logger;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DispatcherLoopTypeFunc loop;

            [DebuggerNonUserCode]
            internal DispatcherLoopClosure(DispatcherParameters ps, NLog.Logger logger, DispatcherLoopTypeFunc loop)
            {
                this.ps = ps;
                this.logger = logger;
                this.loop = loop;
            }

            public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(DispatcherState state, object msg)
            {
                DispatcherLoopTypeFunc l = loop;
                return dispatcherLoop<b>(l.ps, l.logger, state).Invoke(msg);
            }
        }

        /// <summary>
        /// Adapts the object handler built in WaitForSavingDone to message type b; the message is
        /// passed on unchanged.
        /// </summary>
        [Serializable]
        internal sealed class WaitingHandler<b> : FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1;

            [DebuggerNonUserCode]
            internal WaitingHandler(FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1)
            {
                this.clo1 = clo1;
            }

            public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(b arg10)
            {
                return clo1.Invoke(arg10);
            }
        }

        /// <summary>
        /// Step entered with a new saving state. It tells the client that it is waiting for the
        /// experiment file to be saved, keeps any stored errorStatus, and goes on receiving with a
        /// handler for the new state. It sets no error, so DoneSaving later reports NotCollecting
        /// unless an error was stored earlier.
        /// </summary>
        [Serializable]
        internal sealed class WaitForSavingDone<b> : FSharpFunc<ExpSavingState, CommonActions.ActionBase<Unit, SimpleExtra>>
        {
            public DispatcherParameters ps;

            public NLog.Logger logger;

            public DispatcherState state;

            public FSharpTypeFunc loop;

            [DebuggerNonUserCode]
            internal WaitForSavingDone(DispatcherParameters ps, NLog.Logger logger, DispatcherState state, FSharpTypeFunc loop)
            {
                this.ps = ps;
                this.logger = logger;
                this.state = state;
                this.loop = loop;
            }

            public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(ExpSavingState newSavingState)
            {
                // The client is told about the wait before the new handler starts, so any saving
                // response that follows is reported after this state.
                ps.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(Shared.PlateMeasurementState.WaitingForExpFileSavingDone)));
                DispatcherState newState = new DispatcherState(state.errorStatus, newSavingState);
                FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> handler = dispatcherLoop<b>(ps, logger, newState);
                return SimpleActions.Receive.HandleMessages<b, Unit>(new WaitingHandler<b>(handler));
            }
        }

        [Serializable]
        internal sealed class ToAllDoneState : FSharpFunc<ICancelable, CommonActions.ActionBase<ExpSavingState, SimpleExtra>>
        {
            [DebuggerNonUserCode]
            internal ToAllDoneState()
            {
            }

            public override CommonActions.ActionBase<ExpSavingState, SimpleExtra> Invoke(ICancelable cancel)
            {
                return WAkka.Simple.actor.Return<ExpSavingState, SimpleExtra>(ExpSavingState.NewAllDoneMsgSent(cancel));
            }

            internal static readonly ToAllDoneState Instance = new ToAllDoneState();
        }

        /// <summary>
        /// Adapts the object handler built in WaitForSavingDoneAfterError to message type b.
        /// </summary>
        [Serializable]
        internal sealed class ErrorWaitingHandler<b> : FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1;

            [DebuggerNonUserCode]
            internal ErrorWaitingHandler(FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1)
            {
                this.clo1 = clo1;
            }

            public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(b arg10)
            {
                return clo1.Invoke(arg10);
            }
        }

        /// <summary>
        /// Same as WaitForSavingDone, except that the collection error err is translated for the
        /// client and stored as errorStatus, so DoneSaving later sends that error instead of
        /// NotCollecting. A Cancelled err translates to NotCollecting, so a cancel still ends in
        /// the idle state.
        /// </summary>
        [Serializable]
        internal sealed class WaitForSavingDoneAfterError<b> : FSharpFunc<ExpSavingState, CommonActions.ActionBase<Unit, SimpleExtra>>
        {
            public DispatcherParameters ps;

            public NLog.Logger logger;

            public FSharpTypeFunc loop;

            public MeasTypes.PlateDlsError err;

            [DebuggerNonUserCode]
            internal WaitForSavingDoneAfterError(DispatcherParameters ps, NLog.Logger logger, FSharpTypeFunc loop, MeasTypes.PlateDlsError err)
            {
                this.ps = ps;
                this.logger = logger;
                this.loop = loop;
                this.err = err;
            }

            public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(ExpSavingState newSavingState)
            {
                ps.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(Shared.PlateMeasurementState.WaitingForExpFileSavingDone)));
                DispatcherState newState = new DispatcherState(FSharpOption<Shared.ClientMsg>.Some(translateError(err)), newSavingState);
                FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> handler = dispatcherLoop<b>(ps, logger, newState);
                return SimpleActions.Receive.HandleMessages<b, Unit>(new ErrorWaitingHandler<b>(handler));
            }
        }

        /// <summary>
        /// Identical in effect to ToAllDoneState: it wraps the ICancelable in AllDoneMsgSent and
        /// returns it as an actor step.
        /// </summary>
        [Serializable]
        internal sealed class ToAllDoneStateAfterError : FSharpFunc<ICancelable, CommonActions.ActionBase<ExpSavingState, SimpleExtra>>
        {
            [DebuggerNonUserCode]
            internal ToAllDoneStateAfterError()
            {
            }

            public override CommonActions.ActionBase<ExpSavingState, SimpleExtra> Invoke(ICancelable cancel)
            {
                return WAkka.Simple.actor.Return<ExpSavingState, SimpleExtra>(ExpSavingState.NewAllDoneMsgSent(cancel));
            }

            internal static readonly ToAllDoneStateAfterError Instance = new ToAllDoneStateAfterError();
        }

        /// <summary>
        /// Adapts the object handler built in ContinueWithAllDone to message type b.
        /// </summary>
        [Serializable]
        internal sealed class AllDoneHandler<b> : FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1;

            [DebuggerNonUserCode]
            internal AllDoneHandler(FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1)
            {
                this.clo1 = clo1;
            }

            public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(b arg10)
            {
                return clo1.Invoke(arg10);
            }
        }

        /// <summary>
        /// Records an armed timeout without sending the client anything. The stored errorStatus is
        /// kept, and the saving state becomes AllDoneMsgSent with the given ICancelable; receiving
        /// then continues with the handler for that state.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithAllDone<b> : FSharpFunc<ICancelable, CommonActions.ActionBase<Unit, SimpleExtra>>
        {
            public DispatcherParameters ps;

            public NLog.Logger logger;

            public DispatcherState state;

            public FSharpTypeFunc loop;

            [DebuggerNonUserCode]
            internal ContinueWithAllDone(DispatcherParameters ps, NLog.Logger logger, DispatcherState state, FSharpTypeFunc loop)
            {
                this.ps = ps;
                this.logger = logger;
                this.state = state;
                this.loop = loop;
            }

            public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(ICancelable cancel)
            {
                DispatcherState newState = new DispatcherState(state.errorStatus, ExpSavingState.NewAllDoneMsgSent(cancel));
                FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> handler = dispatcherLoop<b>(ps, logger, newState);
                return SimpleActions.Receive.HandleMessages<b, Unit>(new AllDoneHandler<b>(handler));
            }
        }

        /// <summary>
        /// Adapter from an object handler to message type b; the message is passed on unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ResponseHandler<b> : FSharpFunc<b, SimpleActions.HandleMessagesResult<b, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1;

            [DebuggerNonUserCode]
            internal ResponseHandler(FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>> clo1)
            {
                this.clo1 = clo1;
            }

            public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(b arg10)
            {
                return clo1.Invoke(arg10);
            }
        }

        [Serializable]
        internal sealed partial class SavingResponseLoop<b> : FSharpFunc<IActorRef<SavingActor.ExperimentSavingActorResponseMsg>, CommonActions.ActionBase<Unit, SimpleExtra>>
        {
            /// <summary>
            /// Step that takes a reference to an actor accepting saving-actor responses and yields
            /// the dispatcher's next action. It keeps ps, the logger, the current state and the
            /// loop type function.
            /// </summary>
            public DispatcherParameters ps;

            public NLog.Logger logger;

            public DispatcherState state;

            public FSharpTypeFunc loop;

            [DebuggerNonUserCode]
            internal SavingResponseLoop(DispatcherParameters ps, NLog.Logger logger, DispatcherState state, FSharpTypeFunc loop)
            {
                this.ps = ps;
                this.logger = logger;
                this.state = state;
                this.loop = loop;
            }
        }

        [Serializable]
        internal sealed partial class DispatcherMessageHandler<b> : FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>>
        {
            /// <summary>
            /// State of the handler over object returned by dispatcherLoop. It keeps the state it
            /// was built for and the loop type function used to build handlers for later states.
            /// </summary>
            public DispatcherParameters ps;

            public NLog.Logger logger;

            public DispatcherState state;

            public FSharpTypeFunc loop;

            [DebuggerNonUserCode]
            internal DispatcherMessageHandler(DispatcherParameters ps, NLog.Logger logger, DispatcherState state, FSharpTypeFunc loop)
            {
                this.ps = ps;
                this.logger = logger;
                this.state = state;
                this.loop = loop;
            }
        }

        /// <summary>
        /// Stop callback that only logs; it returns null, which is the Unit value.
        /// </summary>
        [Serializable]
        internal sealed class OnExperimentActorStopped : FSharpFunc<Unit, Unit>
        {
            public NLog.Logger logger;

            [DebuggerNonUserCode]
            internal OnExperimentActorStopped(NLog.Logger logger)
            {
                this.logger = logger;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                logger.Info("Experiment actor stopped.");
                return null;
            }
        }

        [Serializable]
        internal sealed partial class DispatcherBody : FSharpFunc<IActorRef<SavingActor.ExperimentSavingActorResponseMsg>, CommonActions.ActionBase<Unit, SimpleExtra>>
        {
            /// <summary>
            /// Body of the dispatcher actor built in startDispatcher. It receives the actor's own
            /// reference typed for saving-actor responses and holds ps and the dispatcher logger.
            /// </summary>
            public DispatcherParameters ps;

            public NLog.Logger logger;

            [DebuggerNonUserCode]
            internal DispatcherBody(DispatcherParameters ps, NLog.Logger logger)
            {
                this.ps = ps;
                this.logger = logger;
            }
        }

        #endregion

        #region ValidationInputParameters

        [Serializable]
        internal sealed partial class HasTraitValue<t> : FSharpFunc<Shared.PlateTraitTemplate.Trait, bool>
        {
            /// <summary>
            /// Trait predicate built from an extractor that returns Some for the wanted trait case;
            /// extractFunc is its only state.
            /// </summary>
            public FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<t>> extractFunc;

            [DebuggerNonUserCode]
            internal HasTraitValue(FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<t>> extractFunc)
            {
                this.extractFunc = extractFunc;
            }
        }

        /// <summary>
        /// Optional instrument constants needed for each well. The laser decides the wavelength
        /// class, and the SLS constants go to MeasurementCommon.translateSlsParams.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class Constants : IEquatable<Constants>, IStructuralEquatable, IComparable<Constants>, IComparable, IStructuralComparable
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpOption<InstrumentConstants.SlsConstants> slsConstants { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal FSharpOption<InstrumentConstants.LaserConstants> laser { get; }

            internal Constants(FSharpOption<InstrumentConstants.SlsConstants> slsConstants, FSharpOption<InstrumentConstants.LaserConstants> laser)
            {
                this.slsConstants = slsConstants;
                this.laser = laser;
            }

            public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<Constants, string>, Unit, string, string, Constants>("%+A")).Invoke(this);

            public int CompareTo(Constants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Orders by slsConstants and compares laser only when those are equal.
                        int order = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, slsConstants, obj.slsConstants);
                        if (order != 0)
                        {
                            return order;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, laser, obj.laser);
                    }
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Constants)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                Constants other = (Constants)obj;
                if (this != null)
                {
                    if ((Constants)obj != null)
                    {
                        int order = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, slsConstants, other.slsConstants);
                        if (order != 0)
                        {
                            return order;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, laser, other.laser);
                    }
                    return 1;
                }
                return (Constants)obj != null ? -1 : 0;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    // The hash folds in laser before slsConstants, while comparison and equality
                    // take slsConstants first.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, laser) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, slsConstants) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    Constants other = obj as Constants;
                    if (other != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, slsConstants, other.slsConstants))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, laser, other.laser);
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public bool Equals(Constants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(slsConstants, obj.slsConstants))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(laser, obj.laser);
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                var other = obj as Constants;
                return other != null && Equals(other);
            }
        }

        /// <summary>
        /// Inputs shared by the translation of every well: the merged solvent list, the workflow,
        /// the plate's well count (used to print well names in messages) and the samples used to
        /// fill default traits.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class ValidationInputParameters : IEquatable<ValidationInputParameters>,
            IStructuralEquatable, IComparable<ValidationInputParameters>, IComparable, IStructuralComparable
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpList<DynamoParametrisation.Solvents.Solvent> solvents { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal Shared.Workflow workflow { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal Shared.WellCount wellCount { get; }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal FSharpList<Shared.Samples.Sample> samples { get; }

            internal ValidationInputParameters(FSharpList<DynamoParametrisation.Solvents.Solvent> solvents, Shared.Workflow workflow, Shared.WellCount wellCount, FSharpList<Shared.Samples.Sample> samples)
            {
                this.solvents = solvents;
                this.workflow = workflow;
                this.wellCount = wellCount;
                this.samples = samples;
            }

            public override string ToString()
            {
                return PrintFormatToString(new PrintfFormat<FSharpFunc<ValidationInputParameters, string>, Unit, string, string, ValidationInputParameters>("%+A")).Invoke(this);
            }

            public int CompareTo(ValidationInputParameters obj)
            {
                if (!(this != null))
                {
                    return (obj != null) ? (-1) : 0;
                }

                if (obj == null)
                {
                    return 1;
                }

                // The comparison goes field by field, solvents, then workflow, then well count,
                // then samples, and stops at the first difference.
                return compareValidationInputParameters(this, obj, null);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ValidationInputParameters)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                ValidationInputParameters source = (ValidationInputParameters)obj;

                if (this != null)
                {
                    // compareValidationInputParametersWith checks obj for null again and returns 1
                    // in that case.
                    return compareValidationInputParametersWith(comp, this, obj, source, null);
                }

                return ((ValidationInputParameters) obj) != null ? (-1) : 0;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (!(this != null))
                {
                    return 0;
                }

                var num = 0;
                // The hash folds the fields in reverse order: samples, wellCount, workflow, then
                // solvents.
                num = -1640531527 + (samples.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (wellCount.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (workflow.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (solvents.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ValidationInputParameters pms = obj as ValidationInputParameters;
                    if (pms != null)
                    {
                        FSharpList<DynamoParametrisation.Solvents.Solvent> solvents1 = this.solvents;
                        FSharpList<DynamoParametrisation.Solvents.Solvent> solvents2 = pms.solvents;
                        if (solvents1.Equals((object)solvents2, comp))
                        {
                            Shared.Workflow workflow1 = this.workflow;
                            Shared.Workflow workflow2 = pms.workflow;
                            if (workflow1.Equals((object)workflow2, comp))
                            {
                                Shared.WellCount wellCount1 = this.wellCount;
                                Shared.WellCount wellCount2 = pms.wellCount;
                                if (wellCount1.Equals((object)wellCount2, comp))
                                {
                                    FSharpList<Shared.Samples.Sample> samples1 = this.samples;
                                    FSharpList<Shared.Samples.Sample> samples2 = pms.samples;

                                    return samples1.Equals((object)samples2, comp);
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }
                return obj == null;
            }

            public bool Equals(ValidationInputParameters obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(solvents, obj.solvents))
                        {
                            if (workflow.Equals(obj.workflow))
                            {
                                if (wellCount.Equals(obj.wellCount))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(samples, obj.samples);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                var pms = obj as ValidationInputParameters;
                return pms != null && Equals(pms);
            }
        }

        /// <summary>
        /// Lexicographic comparison with the generic F# comparer. E.g. equal solvent lists but
        /// different workflows return the workflow comparison without looking at the well count or
        /// samples.
        /// </summary>
        internal static int compareValidationInputParameters(ValidationInputParameters @this, ValidationInputParameters obj, Unit unitVar)
        {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int order = @this.solvents.CompareTo(obj.solvents, comparer);
            if (order != 0)
            {
                return order;
            }

            order = @this.workflow.CompareTo(obj.workflow, comparer);
            if (order != 0)
            {
                return order;
            }

            order = @this.wellCount.CompareTo(obj.wellCount, comparer);
            if (order != 0)
            {
                return order;
            }

            return @this.samples.CompareTo(obj.samples, comparer);
        }

        /// <summary>
        /// Same field order as compareValidationInputParameters, but with the caller's comparer;
        /// obj and objTemp are one object, once uncast and once cast.
        /// </summary>
        internal static int compareValidationInputParametersWith(IComparer comp, ValidationInputParameters @this, object obj, ValidationInputParameters objTemp, Unit unitVar)
        {
            if ((ValidationInputParameters)obj == null)
            {
                return 1;
            }

            int order = @this.solvents.CompareTo(objTemp.solvents, comp);
            if (order != 0)
            {
                return order;
            }

            order = @this.workflow.CompareTo(objTemp.workflow, comp);
            if (order != 0)
            {
                return order;
            }

            order = @this.wellCount.CompareTo(objTemp.wellCount, comp);
            if (order != 0)
            {
                return order;
            }

            return @this.samples.CompareTo(objTemp.samples, comp);
        }

        /// <summary>
        /// Turns each selected well, in selection order, into back-end well parameters, using a
        /// loop over the list. Each pass translates the head well and appends the result to the end
        /// of the accumulator, so the output keeps the order of selectedWells. The first failing
        /// well ends the walk with its error, and an empty result is itself an error. E.g. wells
        /// [A1; B2] give [params A1; params B2]; if B2 has no solvent, the result is B2's 'no
        /// solvent specified' error.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static FSharpResult<FSharpList<DynamoParametrisation.UserParameters.WellParameters>, string> collectWellParameters(ValidationInputParameters ps, Constants constants, FSharpOption<Shared.PlateTraitTemplate.Template> wellTraitTemplate, FSharpList<Shared.Position> selectedWells, FSharpList<DynamoParametrisation.UserParameters.WellParameters> collectedWellParameters)
        {
            ValidationInputParameters ps_1 = ps;
            Constants constants_1 = constants;
            FSharpOption<Shared.PlateTraitTemplate.Template> wellTraitTemplate_1 = wellTraitTemplate;
            FSharpList<Shared.Position> selectedWells_1 = selectedWells;
            FSharpList<DynamoParametrisation.UserParameters.WellParameters> collectedWellParameters_1 = collectedWellParameters;

            while (true)
            {
                // A non-null tail means the list still has a head, because an empty F# list has a
                // null tail.
                if (!(selectedWells_1.TailOrNull == null))
                {
                    Shared.Position well = selectedWells_1.HeadOrDefault;
                    FSharpList<Shared.Position> remainingWells = selectedWells_1.TailOrNull;

                    FSharpResult<DynamoParametrisation.UserParameters.WellParameters, string> matchValue = translateTemplateToWellParameters(ps_1, constants_1, wellTraitTemplate_1, well);

                    if (!matchValue.IsOk)
                    {
                        return FSharpResult<FSharpList<DynamoParametrisation.UserParameters.WellParameters>, string>.NewError(matchValue.ErrorValue);
                    }

                    DynamoParametrisation.UserParameters.WellParameters wellPs = matchValue.ResultValue;
                    collectedWellParameters_1 = Operators.op_Append(collectedWellParameters_1, FSharpList<DynamoParametrisation.UserParameters.WellParameters>.Cons(wellPs, FSharpList<DynamoParametrisation.UserParameters.WellParameters>.Empty));
                    selectedWells_1 = remainingWells;
                }
                else
                {
                    // Reached when the wells run out. A failing well has already returned, so an
                    // empty accumulator here means no wells were selected.
                    return (collectedWellParameters_1.TailOrNull == null)
                        ? FSharpResult<FSharpList<DynamoParametrisation.UserParameters.WellParameters>, string>.NewError("No wells selected for plate measurement")
                        : FSharpResult<FSharpList<DynamoParametrisation.UserParameters.WellParameters>, string>.NewOk(collectedWellParameters_1);
                }
            }
        }

        #endregion

        #region ParameterHandling

        /// <summary>
        /// The well's solvent comes from its SolventTrait. A well without one fails with 'no
        /// solvent specified for' followed by the well printed by Position.ToString with the
        /// plate's well count. A named solvent is then looked up in the merged list.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static FSharpResult<DynamoParametrisation.Solvents.Solvent, string> getSolvent(ValidationInputParameters ps, FSharpList<Shared.PlateTraitTemplate.Trait> traits, Shared.Position well)
        {
            FSharpOption<string> solventName = tryGetTraitValue<string>(traits, SolventExtractor.Instance);
            FSharpResult<string, string> matchValue = FsToolkit.ErrorHandling.Result.requireSome<string, string>($"no solvent specified for {well.ToString(ps.wellCount)}", solventName);
            if (!matchValue.IsOk)
            {
                return FSharpResult<DynamoParametrisation.Solvents.Solvent, string>.NewError(matchValue.ErrorValue);
            }

            return solventLookUpByName(ps, well, matchValue.ResultValue);
        }

        /// <summary>
        /// Builds one well's back-end parameters. Without a template, an empty one for the plate's
        /// well count is used, and a well the template does not list gets an empty trait list.
        /// Either way, fillTraitListWithDefaults then completes the traits from the samples. SLS
        /// parameters never fail the well, because missing values give NoSls, but a missing or
        /// unknown solvent does.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static FSharpResult<DynamoParametrisation.UserParameters.WellParameters, string> translateTemplateToWellParameters(
            ValidationInputParameters ps,
            Constants constants,
            FSharpOption<Shared.PlateTraitTemplate.Template> wellTraitTemplate,
            Shared.Position well)
        {
            Shared.PlateTraitTemplate.Template template = (wellTraitTemplate != null) ? wellTraitTemplate.Value : new Shared.PlateTraitTemplate.Template("Default Empty", ps.wellCount, FSharpList<Shared.PlateTraitTemplate.WellTraits>.Empty);
            // The first WellTraits entry whose position equals this well is used; later entries
            // for the same well are not read.
            FSharpOption<Shared.PlateTraitTemplate.WellTraits> foundTraits = ListModule.TryFind<Shared.PlateTraitTemplate.WellTraits>(new WellMatches(well), template.wellTraits);
            Shared.PlateTraitTemplate.WellTraits wellTraits = foundTraits != null ? foundTraits.Value : new Shared.PlateTraitTemplate.WellTraits(well, FSharpList<Shared.PlateTraitTemplate.Trait>.Empty);
            FSharpList<Shared.PlateTraitTemplate.Trait> traits = PlateTemplateHandlers.fillTraitListWithDefaults(wellTraits.traits, ps.samples);

            DynamoParametrisation.UserParameters.SlsParameters slsPs = translateTraitsToSlsParams(constants, ps, traits, well);
            FSharpResult<DynamoParametrisation.Solvents.Solvent, string> matchValue = getSolvent(ps, traits, well);

            if (!matchValue.IsOk)
            {
                return FSharpResult<DynamoParametrisation.UserParameters.WellParameters, string>.NewError(matchValue.ErrorValue);
            }

            DynamoParametrisation.Solvents.Solvent solvent = matchValue.ResultValue;
            // The front-end position is converted to the back-end Position with the same row and
            // column.
            return FSharpResult<DynamoParametrisation.UserParameters.WellParameters, string>.NewOk(new DynamoParametrisation.UserParameters.WellParameters(new Position(well.row, well.col), solvent, slsPs));
        }

        /// <summary>
        /// Finds the first solvent in ps.solvents whose name is exactly equal to solventString,
        /// using a case-sensitive ordinal comparison. User solvents come first in that list, so a
        /// user solvent with the same name as an args.solvents entry wins. No match gives an
        /// "unknown solvent '&lt;name&gt;' for &lt;well&gt;" error.
        /// </summary>
        internal static FSharpResult<DynamoParametrisation.Solvents.Solvent, string> solventLookUpByName(ValidationInputParameters ps, Shared.Position well, string solventString)
        {
            FSharpOption<DynamoParametrisation.Solvents.Solvent> solvent = ListModule.TryFind<DynamoParametrisation.Solvents.Solvent>(new SolventNameMatches(solventString), ps.solvents);
            FSharpResult<DynamoParametrisation.Solvents.Solvent, string> matchValue = FsToolkit.ErrorHandling.Result.requireSome<string, DynamoParametrisation.Solvents.Solvent>($"unknown solvent '{solventString}' for {well.ToString(ps.wellCount)}", solvent);

            return !matchValue.IsOk
                ? FSharpResult<DynamoParametrisation.Solvents.Solvent, string>.NewError(matchValue.ErrorValue)
                : FSharpResult<DynamoParametrisation.Solvents.Solvent, string>.NewOk(matchValue.ResultValue);
        }

        /// <summary>
        /// Returns the flag of a PcCalculationTrait and None for any other trait;
        /// translateTraitsToSlsParams treats None as false.
        /// </summary>
        internal static FSharpOption<bool> tryExtractMeasureFps(Shared.PlateTraitTemplate.Trait pcCalcTrait)
        {
            if (pcCalcTrait.IsPcCalculationTrait)
            {
                var b = (Shared.PlateTraitTemplate.Trait.PcCalculationTrait) pcCalcTrait;
                return FSharpOption<bool>.Some(b.Item);
            }
            return null;
        }

        /// <summary>
        /// A particle material needs both values. The real part is passed in, and only when an
        /// ImaginaryRiTrait is also present is Other(real, imaginary) returned; e.g. 1.5 and 0.01
        /// give Some(Other(1.5, 0.01)). A missing imaginary trait gives None even when the real
        /// value is set.
        /// </summary>
        internal static FSharpOption<Shared.ParticleMaterial> tryExtractParticle(FSharpList<Shared.PlateTraitTemplate.Trait> traits, double realRi)
        {
            var fValue = tryGetTraitValue<double>(traits, ImaginaryRiExtractor.Instance);
            if (fValue == null)
            {
                return null;
            }
            var fV = fValue.Value;
            return FSharpOption<Shared.ParticleMaterial>.Some(Shared.ParticleMaterial.NewOther(realRi, fV));
        }

        /// <summary>
        /// Builds a well's SLS parameters from its traits. The SLS inputs are the particle shape,
        /// A2, concentration, DnDc and particle material traits, and each may be absent. If
        /// translateSlsParams reports an error, the reason is logged at Info and the well gets
        /// NoSls, so the measurement goes ahead without SLS for that well.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static DynamoParametrisation.UserParameters.SlsParameters translateTraitsToSlsParams(Constants constants, ValidationInputParameters ps, FSharpList<Shared.PlateTraitTemplate.Trait> traits, Shared.Position well)
        {
            Shared.WavelengthClass alsoWavelength;
            FSharpOption<Shared.WavelengthClass> wavelengthClass = constants.laser != null ? FSharpOption<Shared.WavelengthClass>.Some(ParametersHandlers.translateWavelengthToFrontEnd(constants.laser.Value.wavelengthClass)) : null;
            if (wavelengthClass != null)
            {
                alsoWavelength = wavelengthClass.Value;
            }
            else
            {
                // Without laser constants, a fixed default wavelength class is used.
                alsoWavelength = Shared.WavelengthClass.NanostarDefault;
            }
            Shared.WavelengthClass wavelength = alsoWavelength;

            FSharpOption<double> realIndexRefrOpt = tryGetTraitValue<double>(traits, RealRiExtractor.Instance);
            // A particle is only looked for when a RealRiTrait exists, so an ImaginaryRiTrait on
            // its own is ignored.
            FSharpOption<Shared.ParticleMaterial> particle = realIndexRefrOpt != null ? tryExtractParticle(traits, realIndexRefrOpt.Value) : null;
            // Only the first PcCalculationTrait is read; a missing trait leaves measureFpsFlag
            // false, the same as a false one.
            FSharpOption<Shared.PlateTraitTemplate.Trait> pcCalcTrait = ListModule.TryFind<Shared.PlateTraitTemplate.Trait>(IsPcCalculationTrait.Instance, traits);
            FSharpOption<bool> measureFps = pcCalcTrait != null ? tryExtractMeasureFps(pcCalcTrait.Value) : null;
            bool measureFpsFlag;
            Shared.Workflow wfParam_1;
            if (measureFps != null)
            {
                measureFpsFlag = measureFps.Value;
            }
            else
            {
                measureFpsFlag = false;
            }
            // PlateSls (molar mass with particle concentration) drops to plain MolarMass for any well whose PC-calculation trait is
            // absent or false. Wells on one plate can therefore run different workflows.
            if (ps.workflow.IsPlateSls && !measureFpsFlag)
            {
                wfParam_1 = Shared.Workflow.MolarMass;
            }
            else
            {
                wfParam_1 = ps.workflow;
            }
            Shared.Workflow wfParam = wfParam_1;
            FSharpResult<DynamoParametrisation.UserParameters.SlsParameters, string> matchValue = MeasurementCommon.translateSlsParams(constants.slsConstants, wavelength, wfParam,
                new Shared.SLSParameters(
                    tryGetTraitValue<string>(traits, ParticleShapeExtractor.Instance),
                    tryGetTraitValue<double>(traits, A2Extractor.Instance),
                    tryGetTraitValue<double>(traits, ConcentrationExtractor.Instance),
                    tryGetTraitValue<double>(traits, DnDcExtractor.Instance),
                    particle));

            if (!matchValue.IsOk)
            {
                string error = matchValue.ErrorValue;
                // The well is printed with the plate's well count, as in the solvent errors.
                logger.Info($"SLS parameters has missing values for well {well.ToString(ps.wellCount)}: {error}");
                return DynamoParametrisation.UserParameters.SlsParameters.NoSls;
            }
            return matchValue.ResultValue;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Zero and negative steps are both rejected; e.g. 0.5 passes, and 0 gives 'Delta T per
        /// scan must be greater than 0 °C'.
        /// </summary>
        internal static FSharpResult<Unit, string> validateDeltaTValue(double deltaT)
        {
            FSharpResult<Unit, string> progArg0 = FsToolkit.ErrorHandling.Result.requireTrue<string>("Delta T per scan must be greater than 0 °C", deltaT > 0.0);
            if (!progArg0.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(progArg0.ErrorValue);
            }

            return FSharpResult<Unit, string>.NewOk(null);
        }

        /// <summary>
        /// For a ramp, delta T must be present before its value is checked.
        /// </summary>
        internal static FSharpResult<Unit, string> validateDeltaTParameter(Shared.UserPlateParameters userParams, Unit _arg3)
        {
            FSharpOption<double> deltaTOpt = userParams.deltaTPerScan;

            FSharpResult<double, string> matchValue = FsToolkit.ErrorHandling.Result.requireSome<string, double>("Missing delta T per scan for temperature ramp", deltaTOpt);
            if (!matchValue.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(matchValue.ErrorValue);
            }

            return validateDeltaTValue(matchValue.ResultValue);
        }

        /// <summary>
        /// Checks the ramp's ending temperature, then its delta T; it is called only after the
        /// ending temperature has been found.
        /// </summary>
        internal static FSharpResult<Unit, string> validateTemperatureRampParameter(Shared.UserPlateParameters userParams, double endingTemp)
        {
            FSharpResult<Unit, string> progArg0 = FsToolkit.ErrorHandling.Result.requireTrue<string>("Ending temperature must be greater than 0 °C", endingTemp > 0.0);
            if (!progArg0.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(progArg0.ErrorValue);
            }

            return validateDeltaTParameter(userParams, progArg0.ResultValue);
        }

        /// <summary>
        /// An empty selectedWells list, which has a null tail, is rejected; this is the last check
        /// in the chain.
        /// </summary>
        internal static FSharpResult<Unit, string> validateWellSelection(Shared.UserPlateParameters userParams, Unit _arg8)
        {
            FSharpResult<Unit, string> progArg0 = FsToolkit.ErrorHandling.Result.requireFalse<string>("No wells selected for plate measurement", userParams.selectedWells.TailOrNull == null);
            if (!progArg0.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(progArg0.ErrorValue);
            }

            return FSharpResult<Unit, string>.NewOk(null);
        }

        /// <summary>
        /// numAcqs must be at least 1; the well selection is checked next.
        /// </summary>
        internal static FSharpResult<Unit, string> validateAcquisitionCount(Shared.UserPlateParameters userParams, Unit _arg7)
        {
            FSharpResult<Unit, string> progArg0 = FsToolkit.ErrorHandling.Result.requireTrue<string>("Number of acquisitions must be greater than 0", userParams.numAcqs > 0);
            if (!progArg0.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(progArg0.ErrorValue);
            }

            return validateWellSelection(userParams, progArg0.ResultValue);
        }

        /// <summary>
        /// acqTime must be strictly positive; the acquisition count is checked next.
        /// </summary>
        internal static FSharpResult<Unit, string> validateAcquisitionTime(Shared.UserPlateParameters userParams, Unit _arg6)
        {
            FSharpResult<Unit, string> progArg0 = FsToolkit.ErrorHandling.Result.requireTrue<string>("Acquisition time must be greater than 0 seconds", userParams.acqTime > 0.0);
            if (!progArg0.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(progArg0.ErrorValue);
            }

            return validateAcquisitionCount(userParams, progArg0.ResultValue);
        }

        /// <summary>
        /// After the ramp-specific checks, every workflow goes on to acquisition time, acquisition
        /// count and well selection, in that order.
        /// </summary>
        internal static FSharpResult<Unit, string> validateWorkflowSpecificParameters(Shared.UserPlateParameters userParams, Unit _arg1)
        {
            Shared.TemperatureRamp workflow = userParams.temperatureRamp;
            FSharpResult<Unit, string> progArg0;
            // Only the two temperature-ramp kinds (continuous and discrete) need an ending temperature and delta T.
            // Every other workflow passes this step without looking at them.
            switch (workflow.Tag)
            {
                case Shared.TemperatureRamp.Tags.ContinuousTempRamp:
                case Shared.TemperatureRamp.Tags.DiscreteTempIncrement:
                {
                    FSharpResult<double, string> matchValue = FsToolkit.ErrorHandling.Result.requireSome<string, double>("Missing ending temperature for temperature ramp", userParams.endingTemperature);
                    if (!matchValue.IsOk)
                    {
                        progArg0 = FSharpResult<Unit, string>.NewError(matchValue.ErrorValue);
                    }
                    else
                    {
                        progArg0 = validateTemperatureRampParameter(userParams, matchValue.ResultValue);
                    }
                    break;
                }
                default:
                    progArg0 = FSharpResult<Unit, string>.NewOk(null);
                    break;
            }

            if (!progArg0.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(progArg0.ErrorValue);
            }

            return validateAcquisitionTime(userParams, progArg0.ResultValue);
        }

        /// <summary>
        /// Runs the user-parameter checks in a fixed order and returns the first failure. The order
        /// is: starting temperature above 0; for ramps, an ending temperature that is present and
        /// above 0 and a delta T that is present and above 0; then acquisition time above 0,
        /// acquisition count above 0 and at least one selected well. E.g. a continuous ramp from 25
        /// °C with no ending temperature fails with 'Missing ending temperature for temperature
        /// ramp' before the acquisition time is looked at.
        /// </summary>
        internal static FSharpResult<Unit, string> validateUserParameters(Shared.UserPlateParameters userParams)
        {
            FSharpResult<Unit, string> progArg0 = FsToolkit.ErrorHandling.Result.requireTrue<string>("Starting temperature must be greater than 0 °C", userParams.startingTemperature > 0.0);
            if (!progArg0.IsOk)
            {
                return FSharpResult<Unit, string>.NewError(progArg0.ErrorValue);
            }

            return validateWorkflowSpecificParameters(userParams, progArg0.ResultValue);
        }

        #endregion

        #region TraitExtractors

        /// <summary>
        /// Each extractor below returns Some of its own trait case's payload and None for every
        /// other case; they are passed to tryGetTraitValue or ListModule.TryFind.
        /// </summary>
        [Serializable]
        internal sealed class RealRiExtractor : FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<double>>
        {
            [DebuggerNonUserCode]
            internal RealRiExtractor() { }

            public override FSharpOption<double> Invoke(Shared.PlateTraitTemplate.Trait trait)
            {
                if (trait.IsRealRiTrait)
                {
                    var value = (Shared.PlateTraitTemplate.Trait.RealRiTrait)trait;
                    return FSharpOption<double>.Some(value.Item);
                }
                return null;
            }

            internal static readonly RealRiExtractor Instance = new RealRiExtractor();
        }

        /// <summary>
        /// Supplies the imaginary part that tryExtractParticle combines with the real one.
        /// </summary>
        [Serializable]
        internal sealed class ImaginaryRiExtractor : FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<double>>
        {
            [DebuggerNonUserCode]
            internal ImaginaryRiExtractor() { }

            public override FSharpOption<double> Invoke(Shared.PlateTraitTemplate.Trait trait)
            {
                if (trait.IsImaginaryRiTrait)
                {
                    var value = (Shared.PlateTraitTemplate.Trait.ImaginaryRiTrait)trait;
                    return FSharpOption<double>.Some(value.Item);
                }
                return null;
            }

            internal static readonly ImaginaryRiExtractor Instance = new ImaginaryRiExtractor();
        }

        /// <summary>
        /// Predicate for ListModule.TryFind in translateTraitsToSlsParams; it finds the first
        /// PcCalculationTrait.
        /// </summary>
        [Serializable]
        internal sealed class IsPcCalculationTrait : FSharpFunc<Shared.PlateTraitTemplate.Trait, bool>
        {
            [DebuggerNonUserCode]
            internal IsPcCalculationTrait() { }

            public override bool Invoke(Shared.PlateTraitTemplate.Trait trait)
            {
                return trait.IsPcCalculationTrait;
            }

            internal static readonly IsPcCalculationTrait Instance = new IsPcCalculationTrait();
        }

        /// <summary>
        /// Supplies the particle shape text for SLSParameters.
        /// </summary>
        [Serializable]
        internal sealed class ParticleShapeExtractor : FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal ParticleShapeExtractor() { }

            public override FSharpOption<string> Invoke(Shared.PlateTraitTemplate.Trait trait)
            {
                if (trait.IsParticleShapeTrait)
                {
                    var value = (Shared.PlateTraitTemplate.Trait.ParticleShapeTrait)trait;
                    return FSharpOption<string>.Some(value.Item);
                }
                return null;
            }

            internal static readonly ParticleShapeExtractor Instance = new ParticleShapeExtractor();
        }

        /// <summary>
        /// Supplies A2 for SLSParameters.
        /// </summary>
        [Serializable]
        internal sealed class A2Extractor : FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<double>>
        {
            [DebuggerNonUserCode]
            internal A2Extractor() { }

            public override FSharpOption<double> Invoke(Shared.PlateTraitTemplate.Trait trait)
            {
                if (trait.IsA2Trait)
                {
                    var value = (Shared.PlateTraitTemplate.Trait.A2Trait)trait;
                    return FSharpOption<double>.Some(value.Item);
                }
                return null;
            }

            internal static readonly A2Extractor Instance = new A2Extractor();
        }

        /// <summary>
        /// Supplies the concentration for SLSParameters.
        /// </summary>
        [Serializable]
        internal sealed class ConcentrationExtractor : FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<double>>
        {
            [DebuggerNonUserCode]
            internal ConcentrationExtractor() { }

            public override FSharpOption<double> Invoke(Shared.PlateTraitTemplate.Trait trait)
            {
                if (trait.IsConcentrationTrait)
                {
                    var value = (Shared.PlateTraitTemplate.Trait.ConcentrationTrait)trait;
                    return FSharpOption<double>.Some(value.Item);
                }
                return null;
            }

            internal static readonly ConcentrationExtractor Instance = new ConcentrationExtractor();
        }

        /// <summary>
        /// Supplies DnDc for SLSParameters.
        /// </summary>
        [Serializable]
        internal sealed class DnDcExtractor : FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<double>>
        {
            [DebuggerNonUserCode]
            internal DnDcExtractor() { }

            public override FSharpOption<double> Invoke(Shared.PlateTraitTemplate.Trait trait)
            {
                if (trait.IsDnDcTrait)
                {
                    var value = (Shared.PlateTraitTemplate.Trait.DnDcTrait)trait;
                    return FSharpOption<double>.Some(value.Item);
                }
                return null;
            }

            internal static readonly DnDcExtractor Instance = new DnDcExtractor();
        }

        /// <summary>
        /// Supplies the solvent name, which is later matched exactly against solvent names.
        /// </summary>
        [Serializable]
        internal sealed class SolventExtractor : FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal SolventExtractor() { }

            public override FSharpOption<string> Invoke(Shared.PlateTraitTemplate.Trait t)
            {
                if (t.IsSolventTrait)
                {
                    var value = (Shared.PlateTraitTemplate.Trait.SolventTrait)t;
                    return FSharpOption<string>.Some(value.Item);
                }
                return null;
            }

            internal static readonly SolventExtractor Instance = new SolventExtractor();
        }

        /// <summary>
        /// Exact, case-sensitive match with string.Equals; two null names also match.
        /// </summary>
        [Serializable]
        internal sealed class SolventNameMatches : FSharpFunc<DynamoParametrisation.Solvents.Solvent, bool>
        {
            public string solventString;

            [DebuggerNonUserCode]
            internal SolventNameMatches(string solventString)
            {
                this.solventString = solventString;
            }

            public override bool Invoke(DynamoParametrisation.Solvents.Solvent s)
            {
                return string.Equals(s.name, solventString);
            }
        }

        /// <summary>
        /// Compares a template entry's position with the well using F# generic equality.
        /// </summary>
        [Serializable]
        internal sealed class WellMatches : FSharpFunc<Shared.PlateTraitTemplate.WellTraits, bool>
        {
            public Shared.Position well;

            [DebuggerNonUserCode]
            internal WellMatches(Shared.Position well)
            {
                this.well = well;
            }

            public override bool Invoke(Shared.PlateTraitTemplate.WellTraits wt)
            {
                return wt.well.Equals((object)well, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        #endregion
    }
}
