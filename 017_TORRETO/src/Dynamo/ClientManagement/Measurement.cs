using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using InstrumentStoreResponseMsg = TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg;
using ResultStoreResponseMsg = TORRETO.FablePoc.WebGateway.Shared.ResultStoreResponseMsg;
using CuvetteMeasurementState = TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState;
using ElsReading = TORRETO.FablePoc.WebGateway.Shared.ElsReading;
using WavelengthClass = TORRETO.FablePoc.WebGateway.Shared.WavelengthClass;
using UserCuvetteParameters = TORRETO.FablePoc.WebGateway.Shared.UserCuvetteParameters;
using Workflow = TORRETO.FablePoc.WebGateway.Shared.Workflow;
using CollectionMsg = TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg;
using DlsError = TORRETO.DynamoCore.Collection.MeasurementTypes.DlsError;
using MeasurementParameters = TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementParameters;
using Cancel = TORRETO.DynamoCore.Collection.Workflow.Cancel;
using CalculationMsg = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using CuvetteUserParameters = TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters;
using ElsParameters = TORRETO.DynamoCore.Common.UserParameters.ElsParameters;
using SlsParameters = TORRETO.DynamoCore.Common.UserParameters.SlsParameters;
using DataQuality = TORRETO.DynamoCore.Common.Measurements.DataQuality;
using MeasurementResult = TORRETO.DynamoCore.Common.Measurements.Measurement;
using DlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants;
using SlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants;
using LaserConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.LaserConstants;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Measurement
    {
        /// <summary>
        /// translates internal instrument error to shared error
        /// </summary>
        internal static TORRETO.FablePoc.WebGateway.Shared.ClientMsg translateError(TORRETO.DynamoCore.Collection.MeasurementTypes.DlsError error)
        {
            // The DlsError cases are tested one at a time in a fixed order, and the first match
            // decides the result. Every branch wraps its value the same way, as an
            // InstrumentStoreResponse carrying a MeasurementState, so the client receives each
            // instrument error as a change of measurement state.
            if (error.IsDoorOpen)
            {
                // An open door maps to the fixed shared error DoorOpen, which carries no extra
                // data.
                return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NewMeasurementError(TORRETO.FablePoc.WebGateway.Shared.MeasurementError.DoorOpen)));
            }
            else
            {
                if (error.IsLockoutFailed)
                {
                    return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NewMeasurementError(TORRETO.FablePoc.WebGateway.Shared.MeasurementError.LockoutFailed)));
                }
                else
                {
                    if (error.IsAutoAttenuationFailedError)
                    {
                        return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NewMeasurementError(TORRETO.FablePoc.WebGateway.Shared.MeasurementError.AutoAttenuationFailedError)));
                    }
                    else
                    {
                        // This case and WorkflowError are the only ones here whose payload is
                        // unpacked and passed on to the shared error.
                        if (error.IsConductivityTooLowForCuvette)
                        {
                            // The cuvette identifier from the internal error goes through
                            // Dispatcher.translateCuvetteId before it is placed in the shared
                            // error, because the two sides use different identifier types.
                            var c = ((DlsError.ConductivityTooLowForCuvette)error).Item;
                            return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NewMeasurementError(TORRETO.FablePoc.WebGateway.Shared.MeasurementError.NewConductivityTooLowForCuvetteError(Dispatcher.translateCuvetteId(c)))));
                        }
                        else
                        {
                            if (error.IsStateChangedError)
                            {
                                return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NewMeasurementError(TORRETO.FablePoc.WebGateway.Shared.MeasurementError.StateChangedError)));
                            }
                            else
                            {
                                if (error.IsWorkflowError)
                                {
                                    // The workflow error payload is passed unchanged into the
                                    // shared WorkflowError.
                                    var e = ((DlsError.WorkflowError)error).Item;
                                    return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NewMeasurementError(TORRETO.FablePoc.WebGateway.Shared.MeasurementError.NewWorkflowError(e))));
                                }
                                else
                                {
                                    if (error.IsStateSetError)
                                    {
                                        return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NewMeasurementError(TORRETO.FablePoc.WebGateway.Shared.MeasurementError.StateSetError)));
                                    }
                                    else
                                    {
                                        // Any DlsError case not matched above sends no error to
                                        // the client. It is reported as NotCollecting, the same
                                        // state that finishMeasurements sends when a measurement
                                        // ends normally.
                                        return TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewInstrumentStoreResponse(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.NewMeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState.NotCollecting));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Do the dispatches and store measurements
        /// </summary>
        internal static WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit> finishMeasurements(Args args, FSharpFunc<ClientMsg, Unit> dispatch, CuvetteUserParameters userPs, NLog.Logger logger, FSharpList<MeasurementResult> measurements, Unit unitVar)
        {
            // Runs when the collection workflow reports Finished. It chooses a result name, sends
            // the results to the client, stores them and ends the message loop.
            logger.Info("Dispatching finished measurements");
            // Takes the data quality of each measurement, in list order, through the shared
            // stateless DataQualityOf.Instance. An empty list gives an empty list.
            var dataQualities = ListModule.Map(DataQualityOf.Instance, measurements);
            string tempName;
            // A name the user typed is used as given. Only an exactly empty string causes a name
            // to be generated from the workflow and a timestamp.
            var userName = args.wfParams.resultName;
            if (string.Equals(userName, ""))
            {
                var workflow = args.workflow;
                DateTime timestamp;
                // With no measurements there is no timestamp to use, so the current local time
                // from DateTime.Now is used.
                if (measurements.IsEmpty)
                {
                    timestamp = DateTime.Now;
                }
                else
                {
                    // Linear scan for the earliest timestamp, starting from the head. Example:
                    // times 10:05, 10:01, 10:03 in list order keep 10:05 first, then replace it
                    // with 10:01, and 10:03 is not earlier, so 10:01 is used. The strict less-than
                    // comparison keeps the earlier list entry when two timestamps are equal.
                    var oldest = measurements.Head;
                    foreach (var measurement in measurements.Tail)
                    {
                        if (DateTime.Compare(measurement.timestamp, oldest.timestamp) < 0)
                        {
                            oldest = measurement;
                        }
                    }

                    timestamp = oldest.timestamp;
                }

                // The generated name depends on both the workflow and the chosen timestamp, and
                // its format is decided by makeResultName.
                tempName = TORRETO.FablePoc.WebGateway.Shared.makeResultName(workflow, timestamp);
            }
            else
            {
                tempName = userName;
            }

            logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("Dispatching finished measurements with filename %P()", new object[] { (object)tempName }, null)));
            // The client gets the collection name first, then an ELS reading reset, the combined
            // data quality and the measurements. This is the same name that is passed to
            // storeMeasurements below.
            dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewCollectionName(tempName)));
            // Sends an ELS reading of zero for both values so that the client stops showing the
            // last live reading.
            dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewElsReading(new ElsReading(0d, 0d))));
            // Combines the per-measurement qualities into one value through translateDataQuality
            // before sending it.
            dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewDataQuality(MeasurementCommon.DataQualityCalculation.translateDataQuality(dataQualities))));
            // The measurements are converted to their shared form through translateMeasurements,
            // in the order they were collected.
            dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewMeasurements(MeasurementCommon.translateMeasurements(measurements))));
            // Applies the curried store function to name, user parameters and list in one call.
            // The result is stored under exactly the name the client just received.
            FSharpFunc<string, CuvetteUserParameters>.InvokeFast(args.storeMeasurements, tempName, userPs, measurements);
            // NotCollecting is sent only after storeMeasurements returns, so an exception while
            // storing leaves this final state unsent.
            dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(CuvetteMeasurementState.NotCollecting)));
            // IsDone ends message handling. No later CollectionMsg reaches this handler.
            return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.NewIsDone(null);
        }

        /// <summary>
        /// Called at the start of collection and again on each GotMeasurement with a longer list.
        /// Each handler instance therefore holds one snapshot of the measurements.
        /// </summary>
        internal static FSharpFunc<CollectionMsg, WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>> handleMessages(Args args, FSharpFunc<ClientMsg, Unit> dispatch, CuvetteUserParameters userPs, NLog.Logger logger, FSharpList<MeasurementResult> measurements)
        {
            return new CollectionMessageHandler(args, dispatch, userPs, logger, measurements);
        }

        internal static FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string> findSolvent(Args args, Types.Instrument inst, DlsConstants dlsConsts, FSharpOption<SlsConstants> slsConsts, SlsParameters slsPs, FSharpOption<ElsParameters> elsPs, Cuvette cuvette)
        {
            // TryFind returns the first solvent whose name equals args.solventName under ordinal,
            // case-sensitive string comparison. If two solvents share that name, the earlier one
            // in the list is used.
            var findSolvent = ListModule.TryFind(new SolventNameMatches(args), args.solvents);
            // requireSome turns a missing solvent into an Error whose text contains the requested
            // name. For example, a solventName of "water" that is not in the list gives "unknown
            // solvent 'water' for dls measurement".
            var a = FsToolkit.ErrorHandling.Result.requireSome(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>
            ("unknown solvent '%P()' for dls measurement", new object[] { (object)args.solventName }, null)), findSolvent);
            // The error is rewrapped because the lookup result and this method's result have
            // different success types.
            if (!a.IsOk)
            {
                return FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string>.NewError(a.ErrorValue);
            }

            var solvent = a.ResultValue;
            // This is the last step of the chain. Its CuvetteSetup bundles everything gathered
            // along the way: cuvette, DLS constants, ELS parameters, instrument, SLS constants,
            // SLS parameters and solvent.
            return FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string>.NewOk(new CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>(cuvette, dlsConsts, elsPs, inst, slsConsts, slsPs, solvent));
        }

        internal static FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string> findCuvette(TORRETO.FablePoc.WebGateway.Shared.UserCuvetteParameters cuvetteParams, Args args, Types.Instrument inst, DlsConstants dlsConsts, FSharpOption<SlsConstants> slsConsts, SlsParameters slsPs)
        {
            // The ELS parameters come from the workflow and the user's ELS settings. This
            // translation yields an option rather than a Result, so it cannot fail here. It runs
            // before the cuvette lookup, so it is computed even when that lookup fails.
            var elsPs = MeasurementCommon.translateElsParams(args.workflow, cuvetteParams.elsParameters);
            // Cuvettes are matched by exact ordinal name in the same way as solvents, and the
            // first match wins.
            var findCuvette = ListModule.TryFind(new CuvetteNameMatches(args), args.cuvettes);
            // A missing cuvette becomes an Error naming it. For example, cuvetteName "X" gives
            // "unknown cuvette 'X' for dls measurement".
            var b = FsToolkit.ErrorHandling.Result.requireSome(PrintfModule.PrintFormatToStringThen
            <string>(new PrintfFormat<string, Unit, string, string, string>("unknown cuvette '%P()' for dls measurement",
            new object[] {(object)args.cuvetteName}, null)), findCuvette);
            if (!b.IsOk)
            {
                return FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string>.NewError(b.ErrorValue);
            }

            // The found cuvette and the translated ELS parameters move on to the solvent lookup,
            // the final check.
            return findSolvent(args, inst, dlsConsts, slsConsts, slsPs, elsPs, b.ResultValue);
        }

        internal static FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string> retrieveCuvette(UserCuvetteParameters cuvetteParams, Args args, Types.Instrument inst, DlsConstants dlsConsts)
        {
            // The SLS constants stay an option. They are passed unchanged both to
            // translateSlsParams and, later, into CuvetteSetup.
            var slsConsts = inst.selected.info.constants.slsConstants;
            WavelengthClass wavelengthClass;
            FSharpOption<LaserConstants> laser = inst.selected.info.constants.laser;
            FSharpOption<WavelengthClass> frontEndWavelength;
            // An F# None option is represented as null, so this test distinguishes an instrument
            // with laser constants from one without.
            if (laser != null)
            {
                // The laser's own wavelength class is converted to the front-end WavelengthClass
                // by ParametersHandlers.translateWavelengthToFrontEnd.
                frontEndWavelength = FSharpOption<WavelengthClass>
                    .Some(ParametersHandlers
                    .translateWavelengthToFrontEnd(laser.Value.wavelengthClass));
            }
            else
            {
                frontEndWavelength = null;
            }

            // Without laser constants the wavelength class falls back to NanostarDefault. With
            // laser constants, the translated laser class is used instead.
            WavelengthClass defaultWavelengthClass = WavelengthClass.NanostarDefault;
            if (!(frontEndWavelength is null))
            {
                wavelengthClass = frontEndWavelength.Value;
            }
            else
            {
                wavelengthClass = defaultWavelengthClass;
            }

            // The SLS parameters are translated using the SLS constants, the chosen wavelength
            // class, the workflow and the user's SLS settings. This step can fail, and its error
            // text is returned unchanged.
            var i = MeasurementCommon.translateSlsParams(slsConsts, wavelengthClass, args.workflow, cuvetteParams.slsParameters);
            if (!i.IsOk)
            {
                return FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string>.NewError(i.ErrorValue);
            }
            // On success the translated SLS parameters continue into the cuvette lookup, together
            // with the raw SLS constants.
            return findCuvette(cuvetteParams, args, inst, dlsConsts, slsConsts, i.ResultValue);
        }

        internal static FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string> retrieveDlsConstants(UserCuvetteParameters cuvetteParams, Args args, Types.Instrument inst)
        {
            // Fails with a fixed message when the selected instrument has no DLS constants. All
            // later steps need these constants.
            var a = FsToolkit.ErrorHandling.Result.requireSome("Attempt to take dls measurement with no DLS", inst.selected.info.constants.dlsConstants);
            if (!a.IsOk)
            {
                return FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string>.NewError(a.ErrorValue);
            }
            // The unwrapped DLS constants continue to the wavelength and SLS step.
            return retrieveCuvette(cuvetteParams, args, inst, a.ResultValue);
        }

        internal static FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>> handle<TMsg>(Args args, MeasurementParameters calPs, TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps, WAkka.Common.Logger logger, int index, Akkling.ActorRefs.IActorRef<CollectionMsg> curDispatcher)
        {
            // HandleTypeFunc captures only args, calPs, ps and logger. Index and dispatcher are
            // supplied per call through HandleSpecialized, so a handler for another index or
            // dispatcher can be built from the same captured values.
            FSharpTypeFunc handleFunc = new HandleTypeFunc(args, calPs, ps, logger);
            // MessageLoop receives every argument together with the type function, so it has both
            // the current index and dispatcher and a way to build a handler for others.
            return new MessageLoop<TMsg>(args, calPs, ps, logger, index, curDispatcher, handleFunc);
        }

        internal static FSharpResult<Akkling.ActorRefs.IActorRef<TMsg>, string> startCuvetteWorkflow<TMsg>(Args args, UserCuvetteParameters cuvetteParams)
        {
            // The first check is whether any instrument is present. When it is missing, every
            // other check is skipped.
            var instrument = FsToolkit.ErrorHandling.Result.requireSome("Attempt to take dls measurement with no instrument", args.instrument);
            FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string> cuvetteMeasParams;
            if (!instrument.IsOk)
            {
                cuvetteMeasParams = FSharpResult<CuvetteSetup<Cuvette, DlsConstants, FSharpOption<ElsParameters>, Types.Instrument, FSharpOption<SlsConstants>, SlsParameters, Solvent>, string>.NewError(instrument.ErrorValue);
            }
            else
            {
                // Runs the rest of the chain: DLS constants, SLS translation, cuvette and solvent.
                // The first failure decides the error text.
                cuvetteMeasParams = retrieveDlsConstants(cuvetteParams, args, instrument.ResultValue);
            }

            if (cuvetteMeasParams.IsOk)
            {
                // Only a fully resolved setup reaches startMeasurement. Its result is returned as
                // this method's result.
                return startMeasurement<TMsg>(cuvetteParams, args, cuvetteMeasParams, null);
            }

            var err = cuvetteMeasParams.ErrorValue;
            // On any setup error the client is sent NotCollecting before the error is returned, so
            // the client gets a measurement state even though no workflow started.
            args.dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(CuvetteMeasurementState.NotCollecting)));
            return FSharpResult<Akkling.ActorRefs.IActorRef<TMsg>, string>.NewError(err);
        }


        /// <summary>
        /// Immutable record holding everything one cuvette workflow needs. It is passed to every
        /// step and handler. Fields are set only in the constructor and read through getters.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class Args
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Akka.Actor.IActorRefFactory _parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _clientId;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _index;
            /// <summary>
            /// An absent instrument makes startCuvetteWorkflow fail before any other check.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<Types.Instrument> _instrument;
            /// <summary>
            /// Searched with TryFind for a cuvette whose name matches _cuvetteName exactly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<Cuvette> _cuvettes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _cuvetteName;
            /// <summary>
            /// Searched with TryFind for a solvent whose name matches _solventName exactly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<Solvent> _solvents;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _solventName;
            /// <summary>
            /// Its resultName decides whether finishMeasurements uses a user-given name or
            /// generates one.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UserCuvetteParameters _wfParams;
            /// <summary>
            /// Feeds translateElsParams, translateSlsParams and makeResultName, so it affects both
            /// the setup and the result name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Workflow _workflow;
            /// <summary>
            /// Curried store function taking result name, then user parameters, then the
            /// measurement list. finishMeasurements applies all three at once.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<string, FSharpFunc<CuvetteUserParameters, FSharpFunc<FSharpList<MeasurementResult>, Unit>>> _storeMeasurements;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Akkling.ActorRefs.IActorRef<CalculationMsg> _calcActor;
            /// <summary>
            /// Used to report setup errors and workflow failures to the client. Failure handling
            /// calls this field rather than the handler's own dispatch field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<ClientMsg, Unit> _dispatch;
            /// <summary>
            /// Curried function taking an actor factory, measurement parameters and a CollectionMsg
            /// actor, and returning an actor for Cancel messages.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<Akka.Actor.IActorRefFactory, FSharpFunc<MeasurementParameters, FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, Akkling.ActorRefs.IActorRef<Cancel>>>> _startDls;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal Akka.Actor.IActorRefFactory parent
            {
                get
                {
                    return this._parent;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal int clientId
            {
                get
                {
                    return this._clientId;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal int index
            {
                get
                {
                    return this._index;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal FSharpOption<Types.Instrument> instrument
            {
                get
                {
                    return this._instrument;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal FSharpList<Cuvette> cuvettes
            {
                get
                {
                    return this._cuvettes;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal string cuvetteName
            {
                get
                {
                    return this._cuvetteName;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal FSharpList<Solvent> solvents
            {
                get
                {
                    return this._solvents;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            internal string solventName
            {
                get
                {
                    return this._solventName;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            internal UserCuvetteParameters wfParams
            {
                get
                {
                    return this._wfParams;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            internal Workflow workflow
            {
                get
                {
                    return this._workflow;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            internal FSharpFunc<string, FSharpFunc<CuvetteUserParameters, FSharpFunc<FSharpList<MeasurementResult>, Unit>>> storeMeasurements
            {
                get
                {
                    return this._storeMeasurements;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            internal Akkling.ActorRefs.IActorRef<CalculationMsg> calcActor
            {
                get
                {
                    return this._calcActor;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            internal FSharpFunc<ClientMsg, Unit> dispatch
            {
                get
                {
                    return this._dispatch;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            internal FSharpFunc<Akka.Actor.IActorRefFactory, FSharpFunc<MeasurementParameters, FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, Akkling.ActorRefs.IActorRef<Cancel>>>>
                startDls
            {
                get
                {
                    return this._startDls;
                }
            }

            internal Args(Akka.Actor.IActorRefFactory parent, int clientId, int index, FSharpOption<Types.Instrument> instrument, FSharpList<Cuvette> cuvettes, string cuvetteName, FSharpList<Solvent> solvents, string solventName, UserCuvetteParameters wfParams, Workflow workflow, FSharpFunc<string, FSharpFunc<CuvetteUserParameters, FSharpFunc<FSharpList<MeasurementResult>, Unit>>> storeMeasurements, Akkling.ActorRefs.IActorRef<CalculationMsg> calcActor, FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<Akka.Actor.IActorRefFactory, FSharpFunc<MeasurementParameters, FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, Akkling.ActorRefs.IActorRef<Cancel>>>> startDls)
            {
                this._parent = parent;
                this._clientId = clientId;
                this._index = index;
                this._instrument = instrument;
                this._cuvettes = cuvettes;
                this._cuvetteName = cuvetteName;
                this._solvents = solvents;
                this._solventName = solventName;
                this._wfParams = wfParams;
                this._workflow = workflow;
                this._storeMeasurements = storeMeasurements;
                this._calcActor = calcActor;
                this._dispatch = dispatch;
                this._startDls = startDls;
            }


            /// <summary>
            /// Formats the record with the "%+A" pattern, which prints field names along with their
            /// values.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString
                <FSharpFunc<Args, string>>(new PrintfFormat<FSharpFunc<Args, string>, Unit, string, string, Args>("%+A")).Invoke(this);
            }
        }
        /// <summary>
        /// Stateless function object that picks the dataQuality field of a measurement.
        /// finishMeasurements maps it over the measurement list.
        /// </summary>
        [Serializable]
        internal sealed class DataQualityOf : FSharpFunc<MeasurementResult, TORRETO.DynamoCore.Common.Measurements.DataQuality>
        {
            [DebuggerNonUserCode()]
            internal DataQualityOf()
            {
            }

            public override TORRETO.DynamoCore.Common.Measurements.DataQuality Invoke(MeasurementResult result)
            {
                return result.dataQuality;
            }

            /// <summary>
            /// A single shared instance is enough because the object holds no state.
            /// </summary>
            internal static readonly DataQualityOf
            Instance = new DataQualityOf();

        }

        /// <summary>
        /// Handles one CollectionMsg at a time for a running collection. Progress messages become
        /// client states and leave the handler unchanged. GotMeasurement replaces the handler with
        /// one holding a longer list. Finished and Failure end the loop.
        /// </summary>
        [Serializable]
        internal sealed class CollectionMessageHandler : FSharpFunc<CollectionMsg, WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>>
        {
            public Args args;
            public FSharpFunc<ClientMsg, Unit> dispatch;
            public CuvetteUserParameters userPs;
            public NLog.Logger logger;
            /// <summary>
            /// Measurements received so far, oldest first. This list is never changed in place. A
            /// new handler gets the extended copy instead.
            /// </summary>
            public FSharpList<MeasurementResult> measurements;

            [DebuggerNonUserCode()]
            internal CollectionMessageHandler(Args args, FSharpFunc<ClientMsg, Unit> dispatch, CuvetteUserParameters userPs, NLog.Logger logger, FSharpList<MeasurementResult> measurements)
            {
                this.args = args;
                this.dispatch = dispatch;
                this.userPs = userPs;
                this.logger = logger;
                this.measurements = measurements;
            }

            public override WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit> Invoke(CollectionMsg msg)
            {
                // Each progress branch builds a state, sends it, logs it at debug level and
                // returns Continue, so the same handler with the same list receives the next
                // message.
                if (msg.IsTempLockProgress)
                {
                    var progressMsg = ((CollectionMsg.TempLockProgress)msg);
                    var p = progressMsg.Item;
                    // The progress value goes through Common.convWithInfHandling before it is
                    // placed in the client state.
                    var a = CuvetteMeasurementState.NewWaitingForTempLock(Common.convWithInfHandling(p));
                    var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                    dispatch.Invoke(d);
                    logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                    return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                }
                else
                {
                    if (msg.IsEquilibrationProgress)
                    {
                        var progressMsg = ((CollectionMsg.EquilibrationProgress)msg);
                        var p = progressMsg.Item;
                        var a = CuvetteMeasurementState.NewWaitingForEquilibration(Common.convWithInfHandling(p));
                        var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                        dispatch.Invoke(d);
                        logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                        return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                    }
                    else
                    {
                        // The second temperature lock and the second equilibration get their own
                        // states, so the client can tell these phases from the first ones.
                        if (msg.IsSecondTempLockProgress)
                        {
                            var progressMsg = ((CollectionMsg.SecondTempLockProgress)msg);
                            var p = progressMsg.Item;
                            
                            var a = CuvetteMeasurementState.NewWaitingForSecondTempLock(Common.convWithInfHandling(p));
                            var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                            dispatch.Invoke(d);
                            logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                            return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                        }
                        else
                        {
                            if (msg.IsSecondEquilibrationProgress)
                            {
                                var progressMsg = ((CollectionMsg.SecondEquilibrationProgress)msg);
                                var p = progressMsg.Item;
                                
                                var a = CuvetteMeasurementState.NewWaitingForSecondEquilibration(Common.convWithInfHandling(p));
                                var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                                dispatch.Invoke(d);
                                logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                                return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                            }
                            else
                            {
                                if (msg.IsPressurizationProgress)
                                {
                                    var progressMsg = ((CollectionMsg.PressurizationProgress)msg);
                                    var p = progressMsg.Item;
                                    
                                    // Pressurization progress maps to the WaitingForPressure
                                    // state.
                                    var a = CuvetteMeasurementState.NewWaitingForPressure(Common.convWithInfHandling(p));
                                    var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                                    dispatch.Invoke(d);
                                    logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                                    return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                                }
                                else
                                {
                                    if (msg.IsMeasurementProgress)
                                    {
                                        var progressMsg = ((CollectionMsg.MeasurementProgress)msg);
                                        var totalprogress = progressMsg.totalprogress;
                                        var measNum = progressMsg.measNum;
                                        
                                        // The measurement number is passed through unchanged. Only
                                        // the total progress is converted.
                                        var a = CuvetteMeasurementState.NewCollecting(measNum, Common.convWithInfHandling(totalprogress));
                                        var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                                        dispatch.Invoke(d);
                                        logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                                        return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                                    }
                                    else
                                    {
                                        if (msg.IsMeasurementProgressEls)
                                        {
                                            var progressMsg = ((CollectionMsg.MeasurementProgressEls)msg);
                                            var totalprogress = progressMsg.totalprogress;
                                            var measNum = progressMsg.measNum;
                                            
                                            // The ELS variant uses the same mapping as
                                            // MeasurementProgress but produces the CollectingEls
                                            // state.
                                            var a = CuvetteMeasurementState.NewCollectingEls(measNum, Common.convWithInfHandling(totalprogress));
                                            var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                                            dispatch.Invoke(d);
                                            logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                                            return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                                        }
                                        else
                                        {
                                            if (msg.IsInsertElectrodes)
                                            {
                                                // This state carries no progress value, so nothing
                                                // is converted.
                                                var a = CuvetteMeasurementState.InsertElectrodes;
                                                var d = ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewMeasurementState(a));
                                                dispatch.Invoke(d);
                                                logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ClientMsg>("Dispatched progress msg: %P()", new object[] { (object)d }, null)));
                                                return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.Continue;
                                            }
                                            else
                                            {
                                                if (msg.IsGotMeasurement)
                                                {
                                                    var measurementMsg = ((CollectionMsg.GotMeasurement)msg);
                                                    var m = measurementMsg.Item;
                                                    
                                                    // Appends the new measurement at the end, so the
                                                    // list stays in arrival order. Example: after m1 and
                                                    // then m2 arrive, the next handler holds [m1; m2].
                                                    // ContinueWith swaps in that handler for the
                                                    // following messages.
                                                    return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.NewContinueWith(handleMessages(args, dispatch, userPs, logger, Operators.op_Append(measurements, FSharpList<MeasurementResult>.Cons(m, FSharpList<MeasurementResult>.Empty)
                                                    )));
                                                }
                                                else
                                                {
                                                    if (msg.IsFinished)
                                                    {
                                                        // On Finished the measurements gathered so far are
                                                        // finished and stored. With no GotMeasurement before
                                                        // Finished, the list is empty and the name falls back to
                                                        // the current time.
                                                        return Measurement.finishMeasurements(args, dispatch, userPs, logger, measurements, null
                                                        );
                                                    }
                                                    else
                                                    {
                                                        // With every other case checked above, the remaining
                                                        // message is read as Failure.
                                                        var failure = ((CollectionMsg.Failure)msg);
                                                        var e = failure.Item;
                                                        // The internal error is logged at error level before
                                                        // it is translated for the client.
                                                        logger.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, DlsError>("Workflow failed: %P()", new object[] { (object)e }, null)));
                                                        args.dispatch.Invoke(Measurement.translateError(e));
                                                        // IsDone ends the loop after a failure. Measurements
                                                        // gathered so far are neither dispatched nor stored.
                                                        return WAkka.Simple.Actions.HandleMessagesResult<CollectionMsg, Unit>.NewIsDone(null);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Predicate used with TryFind in findCuvette. It compares a cuvette's name with
        /// args.cuvetteName using ordinal string equality.
        /// </summary>
        [Serializable]
        internal sealed class CuvetteNameMatches : FSharpFunc<Cuvette, bool>
        {
            public Args args;

            [DebuggerNonUserCode()]
            internal CuvetteNameMatches(Args args)
            {
                this.args = args;
            }
            public override bool Invoke(Cuvette c)
            {
                return string.Equals(c.name, args.cuvetteName);
            }
        }
        /// <summary>
        /// Predicate used with TryFind in findSolvent. It compares a solvent's name with
        /// args.solventName using ordinal string equality.
        /// </summary>
        [Serializable]
        internal sealed class SolventNameMatches : FSharpFunc<Solvent, bool>
        {
            public Args args;

            [DebuggerNonUserCode()]
            internal SolventNameMatches(Args args)
            {
                this.args = args;
            }

            public override bool Invoke(Solvent s)
            {
                return string.Equals(s.name, args.solventName);
            }
        }


        /// <summary>
        /// Generic function value holding the fixed workflow values. Specializing it for a message
        /// type gives a function of index, dispatcher and message that builds a fresh handler.
        /// </summary>
        [Serializable]
        internal sealed class HandleTypeFunc : FSharpTypeFunc
        {
            public Args args;
            public MeasurementParameters calPs;
            public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps;
            public WAkka.Common.Logger logger;

            [DebuggerNonUserCode()]
            internal HandleTypeFunc(Args args, MeasurementParameters calPs, TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps, WAkka.Common.Logger logger)
            {
                this.args = args;
                this.calPs = calPs;
                this.ps = ps;
                this.logger = logger;
            }

            [DebuggerNonUserCode()]
            public override object Specialize<TMsg>()
            {
                // Passes itself along so that the specialized function reads the captured values
                // from this object.
                return new HandleSpecialized<TMsg>(args, calPs, ps, logger, this);
            }
        }

        /// <summary>
        /// Three-argument function that builds the message loop for the given index and dispatcher
        /// and passes the message straight to it.
        /// </summary>
        [Serializable]
        internal sealed class HandleSpecialized<TMsg> : OptimizedClosures.FSharpFunc<int, Akkling.ActorRefs.IActorRef<CollectionMsg>, object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>
        {
            public Args args;
            public MeasurementParameters calPs;
            public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps;
            public WAkka.Common.Logger logger;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public HandleTypeFunc typeFunc;

            [DebuggerNonUserCode()]
            internal HandleSpecialized(Args args, MeasurementParameters calPs, TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps, WAkka.Common.Logger logger, HandleTypeFunc typeFunc)
            {
                this.args = args;
                this.calPs = calPs;
                this.ps = ps;
                this.logger = logger;
                this.typeFunc = typeFunc;
            }

            public override WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit> Invoke(int index, Akkling.ActorRefs.IActorRef<CollectionMsg> curDispatcher, object msg)
            {
                HandleTypeFunc a = this.typeFunc;
                // Each call makes a new loop through handle<TMsg> and invokes it with one message.
                // No handler state is kept between calls here.
                return handle<TMsg>(a.args, a.calPs, a.ps, a.logger, index, curDispatcher).Invoke(msg);
            }
        }

        /// <summary>
        /// Adapts a handler that takes object messages to one that takes TMsg, by passing each
        /// message on as object.
        /// </summary>
        [Serializable]
        internal sealed class MessageHandler<TMsg> : FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>
        {

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>> handleMessage;

            [DebuggerNonUserCode()]
            internal MessageHandler(FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>> handleMessage)
            {
                this.handleMessage = handleMessage;
            }
            public override WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit> Invoke(TMsg msg)
            {
                // The typed message is boxed to object by this call. The result type stays
                // TMsg-based.
                return handleMessage.Invoke(msg);
            }
        }

        /// <summary>
        /// Second stage of the curried chain. Given a dispatcher actor, it applies the inner
        /// function and wraps the result in MessageHandler.
        /// </summary>
        [Serializable]
        internal sealed class DispatcherHandler<TMsg> : FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>> handleDispatcher;

            [DebuggerNonUserCode()]
            internal DispatcherHandler(FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>> handleDispatcher)
            {
                this.handleDispatcher = handleDispatcher;
            }
            public override FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>> Invoke(Akkling.ActorRefs.IActorRef<CollectionMsg> curDispatcher)
            {
                FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>> a = handleDispatcher.Invoke(curDispatcher);
                return new MessageHandler<TMsg>(a);
            }
        }

        /// <summary>
        /// First stage of the curried chain. Given an index, it specializes the stored type
        /// function to TMsg and applies the index.
        /// </summary>
        [Serializable]
        internal sealed class IndexHandler<TMsg> : FSharpFunc<int, FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>>>
        {
            public FSharpTypeFunc handle;

            [DebuggerNonUserCode()]
            internal IndexHandler(FSharpTypeFunc handle)
            {
                this.handle = handle;
            }

            public override FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>> Invoke(int index)
            {
                // The cast works because Specialize here returns a HandleSpecialized, which is an
                // F# three-argument function of index, dispatcher and object message and can
                // therefore be applied one argument at a time.
                FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>>
                a =
                    ((FSharpFunc<int, FSharpFunc<Akkling.ActorRefs.IActorRef<CollectionMsg>, FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>>>)handle.Specialize<TMsg>()).Invoke(index);
                return new DispatcherHandler<TMsg>(a);
            }
        }

        [Serializable]
        internal sealed partial class MessageLoop<TMsg> : FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, Unit>>
        {
            /// <summary>
            /// Holds every value handle&lt;TMsg&gt; received, including the current index and
            /// dispatcher, plus the HandleTypeFunc built there.
            /// </summary>
            public Args args;
            public MeasurementParameters calPs;
            public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps;
            public WAkka.Common.Logger logger;
            public int index;
            public Akkling.ActorRefs.IActorRef<CollectionMsg> curDispatcher;
            public FSharpTypeFunc handle;

            [DebuggerNonUserCode()]
            internal MessageLoop(Args args, MeasurementParameters calPs, TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps, WAkka.Common.Logger logger, int index, Akkling.ActorRefs.IActorRef<CollectionMsg> curDispatcher, FSharpTypeFunc handle)
            {
                this.args = args;
                this.calPs = calPs;
                this.ps = ps;
                this.logger = logger;
                this.index = index;
                this.curDispatcher = curDispatcher;
                this.handle = handle;
            }
        }
        /// <summary>
        /// Function that starts the collection actor's behaviour once a logger is available. Its
        /// fields are the values later passed to handle.
        /// </summary>
        [Serializable]
        internal sealed class StartActor : FSharpFunc<WAkka.Common.Logger, WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra>>
        {
            public Args args;
            public MeasurementParameters calPs;
            public TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps;
            public Akkling.ActorRefs.IActorRef<CollectionMsg> recv;

            [DebuggerNonUserCode()]
            internal StartActor(Args args, MeasurementParameters calPs, TORRETO.AkkaUtilities.PubSub.PubSubSystem<Cancel> ps, Akkling.ActorRefs.IActorRef<CollectionMsg> recv)
            {
                this.args = args;
                this.calPs = calPs;
                this.ps = ps;
                this.recv = recv;
            }
            public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra> Invoke(WAkka.Common.Logger logger)
            {
                logger.Debug("Started actor");
                // Receives messages as object and starts the loop with index 1 and the given
                // receiving actor as the dispatcher.
                return WAkka.Simple.Actions.Receive.HandleMessages<object, Unit>(Measurement.handle<object>(args, calPs, ps, logger, 1, recv));
            }
        }

        [Serializable]
        internal sealed partial class MainCallback : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Reference to the main actor, typed to accept any message. It is kept by this
            /// unit-to-unit callback.
            /// </summary>
            public Akkling.ActorRefs.IActorRef<object> main;

            [DebuggerNonUserCode()]
            internal MainCallback(Akkling.ActorRefs.IActorRef<object> main)
            {
                this.main = main;
            }
        }
    }
}
