/*
 * Turns instrument-side data into Shared client messages and sends each one through a dispatch
 * function: readings, state updates, stored lists, alarms, connection state and fatal errors. Each
 * start* helper names a dispatcher actor, passes it the subscription manager it receives, and
 * gives it a handler closure; loop, ReceiveHandler and InitialLoop form the receive cycle that
 * carries state from one message to the next. Most handlers are stateless and go through start
 * with a Unit state. DataDispatcher holds a DataState to throttle DLS readings, and startAlarms
 * precomputes MappedAlarm arrays per daemon type. A separate untyped actor built from
 * SoftwareAlarmsStart, softwareAlarmsLoop, SoftwareAlarmsReceive and FwCommunicationHandler keeps
 * a SoftwareAlarmsState and resends the whole alarm list whenever it changes. The translate*
 * helpers map union tags onto Shared cases with fallback values and pass numbers through
 * Common.convWithInfHandling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Akka.Actor;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Shared = TORRETO.FablePoc.WebGateway.Shared;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using Readings = TORRETO.DynamoCore.Instrument.Data.Readings;
using StateTypes = TORRETO.DynamoCore.Instrument.State.State;
using InfoTypes = TORRETO.DynamoCore.Instrument.Info.Types;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using ExportResult = TORRETO.Dynamo.Management.Export.ExportActor.ExportResult;
using FwCommunicationMonitorMsg = TORRETO.Dynamo.Management.ConnectionMonitor.FwCommunicationMonitor.FwCommunicationMonitorMsg;
using StorageSpaceMsg = TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg;
using WorkflowAlarm = TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm;

namespace TORRETO.Dynamo.ClientManagement
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Dispatcher
    {
        /// <summary>
        /// log returns Dispatcher.logger; InstrumentStateDispatcher writes to it when an update
        /// reports the power button released.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static NLog.Logger log
        {
            get
            {
                return Dispatcher.logger;
            }
        }

        /// <summary>
        /// One turn of a stateful dispatcher actor: it waits for the next message through
        /// ctx.Receive() and binds it to a ReceiveHandler holding the dispatch function, the
        /// context and the current state. dispatch is curried: given the state, it returns a
        /// function from (message, actor) to the next state. DataDispatcher, AlarmsDispatcher and
        /// DispatchMessage all implement that shape, and InitialLoop makes the first call with the
        /// starting state.
        /// </summary>
        internal static Effect<t> loop<t, s>(FSharpFunc<s, FSharpFunc<Tuple<t, Actor<t>>, s>> dispatch, Actor<t> ctx, s state)
        {
            return Akkling.ComputationExpressions.actor.Bind<t>(ctx.Receive(), new Dispatcher.ReceiveHandler<t, s>(dispatch, ctx, state));
        }

        /// <summary>
        /// The stateless form of startWithState: the state type is Unit and the initial state is
        /// null, which is the Unit value. DispatchMessage adapts the plain message handler to the
        /// state-threading signature, so every message goes straight to dispatch.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<t> start<t>(IActorRefFactory parent, string name, IActorRef<PubSub.Subscribe<t>> subMgr, FSharpFunc<t, Unit> dispatch)
        {
            return Dispatcher.startWithState<t, Unit>(parent, name, subMgr, null, new Dispatcher.DispatchMessage<t>(dispatch));
        }

        /// <summary>
        /// Cuvette union tags 1 through 7 map one to one onto Shared.CuvetteId cases. Tag 0 and any
        /// tag outside 1 to 7 become NoCuvette.
        /// </summary>
        internal static Shared.CuvetteId translateCuvetteId(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId)
        {
            switch (cuvetteId.Tag)
            {
                case 1:
                    return Shared.CuvetteId.PEEKZetaCell;
                case 2:
                    return Shared.CuvetteId.MelsaliaQuartz;
                case 3:
                    return Shared.CuvetteId.MelsaliaDisposable;
                case 4:
                    return Shared.CuvetteId.MelsaliaDisposableZetaCell;
                case 5:
                    return Shared.CuvetteId.DipCell;
                case 6:
                    return Shared.CuvetteId.GenericDlsEls;
                case 7:
                    return Shared.CuvetteId.GenericDlsOnly;
                default:
                    return Shared.CuvetteId.NoCuvette;
            }
        }

        /// <summary>
        /// Only tags 0 and 2 are matched by name: 0 gives TwoMicroLiters and 2 gives Unknown. Every
        /// other tag, for example 1, gives FourtyFiveMicroLiters.
        /// </summary>
        internal static Shared.CuvetteVolume translateCuvetteVolume(TORRETO.DynamoCore.Common.Cuvettes.CuvetteVolume cuvetteVolume)
        {
            switch (cuvetteVolume.Tag)
            {
                case 0:
                    return Shared.CuvetteVolume.TwoMicroLiters;
                case 2:
                    return Shared.CuvetteVolume.Unknown;
                default:
                    return Shared.CuvetteVolume.FourtyFiveMicroLiters;
            }
        }

        /// <summary>
        /// Each offset goes through the shared TranslateSolventOffset instance, and list order is
        /// kept.
        /// </summary>
        internal static FSharpList<Shared.SolventOffset> translateSolventOffsets(FSharpList<TORRETO.DynamoCore.Common.Common.SolventOffset> solventOffsets)
        {
            return ListModule.Map<TORRETO.DynamoCore.Common.Common.SolventOffset, Shared.SolventOffset>(Dispatcher.TranslateSolventOffset.Instance, solventOffsets);
        }

        /// <summary>
        /// Builds the client DLS reading field by field. Scalars, and the values inside optional
        /// fields, pass through Common.convWithInfHandling, and an optional field stays None when
        /// its source is None. acqDone is true only when the acf case is IntegrationDone.
        /// DataDispatcher calls this only for the reading it has chosen to send.
        /// </summary>
        internal static Shared.DlsReading translateDlsReading(Readings.DlsReading reading)
        {
            double sliceTime = Common.convWithInfHandling(reading.time);
            // The acf data array is taken as it is. Unlike the other numeric fields here, it does
            // not pass through convWithInfHandling.
            double[] data = reading.acf.Data;
            bool acqDone = reading.acf is Readings.Acf.IntegrationDone;
            FSharpOption<Shared.SlsReading> slsReading;
            // Only slsIntensity in the SLS sub-reading is converted; forwardMonitor and
            // laserMonitor are copied unchanged.
            if (reading.sls != null)
            {
                Readings.SlsReading value = reading.sls.Value;
                slsReading = FSharpOption<Shared.SlsReading>.Some(new Shared.SlsReading(Common.convWithInfHandling(value.slsIntensity), value.forwardMonitor, value.laserMonitor));
            }
            else
                slsReading = null;
            FSharpOption<double> laserDriveCurrent = reading.laserDriveCurrent != null ? FSharpOption<double>.Some(Common.convWithInfHandling(reading.laserDriveCurrent.Value)) : null;
            double dlsIntensity = Common.convWithInfHandling(reading.dlsIntensity);
            double n2Pressure = Common.convWithInfHandling(reading.n2Pressure);
            double temperature = Common.convWithInfHandling(reading.temperature);
            FSharpOption<double> systemTemperature = reading.systemTemperature != null ? FSharpOption<double>.Some(Common.convWithInfHandling(reading.systemTemperature.Value)) : null;
            FSharpOption<double> benchTemperature = reading.benchTemperature != null ? FSharpOption<double>.Some(Common.convWithInfHandling(reading.benchTemperature.Value)) : null;
            FSharpOption<double> palsAmplitude = reading.palsAmplitude != null ? FSharpOption<double>.Some(Common.convWithInfHandling(reading.palsAmplitude.Value)) : null;
            // fanSpeed is an optional array. None stays None, and a Some holding a null array
            // raises ArgumentNullException. Otherwise a new array of the same length is filled
            // with the converted elements, so a two-element input gives a two-element output in
            // the same order.
            FSharpOption<double[]> fanSpeed;
            if (reading.fanSpeed != null)
            {
                double[] array = reading.fanSpeed.Value;
                if (array == null)
                    throw new ArgumentNullException("array");
                double[] items = new double[array.Length];
                for (int index = 0; index < items.Length; ++index)
                    items[index] = Common.convWithInfHandling(array[index]);
                fanSpeed = FSharpOption<double[]>.Some(items);
            }
            else
                fanSpeed = null;
            double integrationTime = Common.convWithInfHandling(reading.integrationTime);
            FSharpOption<double> eFieldCurrent = reading.eFieldCurrent != null ? FSharpOption<double>.Some(Common.convWithInfHandling(reading.eFieldCurrent.Value)) : null;
            FSharpOption<double> eFieldVoltage = reading.eFieldVoltage != null ? FSharpOption<double>.Some(Common.convWithInfHandling(reading.eFieldVoltage.Value)) : null;
            return new Shared.DlsReading(sliceTime, data, acqDone, slsReading, benchTemperature, laserDriveCurrent, dlsIntensity, n2Pressure, temperature, systemTemperature, fanSpeed, integrationTime, palsAmplitude, eFieldCurrent, eFieldVoltage);
        }

        /// <summary>
        /// Reduces the valve temperature array to its arithmetic mean. Example: [20.0; 22.0; 24.0]
        /// sums to 66.0 over a count of 3, giving 22.0, which then passes through
        /// convWithInfHandling. The individual valve temperatures are never sent to the client.
        /// </summary>
        internal static Shared.PressurizationReading translatePressurizationReading(Readings.PressurizationReading reading)
        {
            double highResolutionPressure = Common.convWithInfHandling(reading.highResolutionPressure);
            double electronicsTemperature = Common.convWithInfHandling(reading.electronicsTemperature);
            FSharpList<double> valveTemperatures = ListModule.OfArray<double>(reading.valveTemperatures);
            // An empty valve array raises ArgumentException with the library's empty-input message
            // instead of averaging over a zero count.
            if (valveTemperatures.IsEmpty)
                throw new ArgumentException(LanguagePrimitives.ErrorStrings.InputSequenceEmptyString, "source");
            double sum = 0.0;
            int count = 0;
            foreach (double valveTemperature in valveTemperatures)
            {
                sum = sum + valveTemperature;
                count = count + 1;
            }
            return new Shared.PressurizationReading(highResolutionPressure, electronicsTemperature, Common.convWithInfHandling(sum / count));
        }

        /// <summary>
        /// None gives None. For Some, offset, slope, laserPower and filterThreshold are converted,
        /// while rSquared and goodData are copied unchanged. Both arrays are converted element by
        /// element into new arrays, and a null normalizedVoltage or turbidity array raises
        /// ArgumentNullException named array.
        /// </summary>
        internal static FSharpOption<Shared.TurbidityCalibration> translateTurbidity(FSharpOption<TORRETO.DynamoCore.Common.Common.TurbidityCalibration> turbidity)
        {
            if (turbidity == null)
                return null;
            TORRETO.DynamoCore.Common.Common.TurbidityCalibration value = turbidity.Value;
            double offset = Common.convWithInfHandling(value.offset);
            double slope = Common.convWithInfHandling(value.slope);
            double laserPower = Common.convWithInfHandling(value.laserPower);
            double filterThreshold = Common.convWithInfHandling(value.filterThreshold);
            double rSquared = value.rSquared;
            double[] normalizedVoltage = value.normalizedVoltage;
            if (normalizedVoltage == null)
                throw new ArgumentNullException("array");
            double[] convertedVoltage = new double[normalizedVoltage.Length];
            for (int index = 0; index < convertedVoltage.Length; ++index)
                convertedVoltage[index] = Common.convWithInfHandling(normalizedVoltage[index]);
            double[] turbidity1 = value.turbidity;
            if (turbidity1 == null)
                throw new ArgumentNullException("array");
            double[] convertedTurbidity = new double[turbidity1.Length];
            for (int index = 0; index < convertedTurbidity.Length; ++index)
                convertedTurbidity[index] = Common.convWithInfHandling(turbidity1[index]);
            return FSharpOption<Shared.TurbidityCalibration>.Some(new Shared.TurbidityCalibration(offset, slope, laserPower, filterThreshold, rSquared, convertedVoltage, convertedTurbidity, value.goodData));
        }

        /// <summary>
        /// Each start* helper below wraps start with a fixed name prefix and a dispatcher closure.
        /// The index is formatted into the name with %P(), so index 3 gives dispatch-cuvettes-3.
        /// The index is the only thing that tells apart two names of the same kind.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>> startCuvette<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-cuvettes-%P()", new object[] { index }, null)), subMgr, new Dispatcher.CuvettesDispatcher(dispatch));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>> startSolvent<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-solvents-%P()", new object[] { index }, null)), subMgr, new Dispatcher.SolventsDispatcher(dispatch));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>> startLeakCheck<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-leak-check-%P()", new object[] { index }, null)), subMgr, new Dispatcher.LeakCheckDispatcher(dispatch));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<FSharpList<TORRETO.DynamoCore.Common.ColorStore.ColorScheme>> startColorStore<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Common.ColorStore.ColorScheme>>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<FSharpList<TORRETO.DynamoCore.Common.ColorStore.ColorScheme>>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-color-store-%P()", new object[] { index }, null)), subMgr, new Dispatcher.ColorStoreDispatcher(dispatch));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>> startExperiment<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-experiment-%P()", new object[] { index }, null)), subMgr, new Dispatcher.ExperimentsDispatcher(dispatch));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<TORRETO.Dynamo.Management.Polling.PollingActor.PollingMsg> startPolling<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<TORRETO.Dynamo.Management.Polling.PollingActor.PollingMsg>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<TORRETO.Dynamo.Management.Polling.PollingActor.PollingMsg>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-polling-%P()", new object[] { index }, null)), subMgr, new Dispatcher.PollingDispatcher(dispatch));
        }

        /// <summary>
        /// Expects an InstrumentSelected message; the direct cast throws InvalidCastException for
        /// any other case. HardwareInfoDispatcher routes InstrumentDetected and
        /// InstrumentConnectionFailed away before calling this. The method reads the instrument
        /// constants, fills in defaults for absent optional sections, and sends one HardwareInfo as
        /// an InstrumentStoreResponse.
        /// </summary>
        internal static void dispatchHardwareInfo(FSharpFunc<Shared.ClientMsg, Unit> dispatch, TORRETO.Dynamo.Management.Types.InstrumentMsg msg, Unit unitVar)
        {
            TORRETO.Dynamo.Management.Types.InstrumentMsg.InstrumentSelected instrumentSelected = (TORRETO.Dynamo.Management.Types.InstrumentMsg.InstrumentSelected)msg;
            TORRETO.Dynamo.Management.Types.SelectedInstrument selectedInstrument = instrumentSelected.Item;
            InfoTypes.InstrumentInfo instrumentInfo = selectedInstrument.info;
            var constants = instrumentInfo.constants;
            string benchSerialNumber = constants.benchSerialNumber;
            string computerName = constants.computerName;
            string version = constants.firmwareVersions.mainDaemon.version;
            InfoTypes.InstrumentType info_instrumentType = instrumentInfo.instrumentType;
            Shared.InstrumentType instrumentType;
            // Only tags 0, 1, 2 and 5 are mapped to Shared.InstrumentType. Any other tag throws an
            // Exception whose message names the type. That exception leaves this method and the
            // calling dispatcher, and no hardware info is sent.
            switch (info_instrumentType.Tag)
            {
                case 0:
                    instrumentType = Shared.InstrumentType.Nanostar;
                    break;
                case 1:
                    instrumentType = Shared.InstrumentType.NextGenDls;
                    break;
                case 2:
                    instrumentType = Shared.InstrumentType.ZetaStar;
                    break;
                case 5:
                    instrumentType = Shared.InstrumentType.WPR4;
                    break;
                default:
                    throw new Exception(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, InfoTypes.InstrumentType>("Unsupported instrument type: %P()", new object[] { info_instrumentType }, null)));
            }
            string productionModelNumber = constants.productionModelNumber;
            string serialNumber = constants.serialNumber;
            // Without DLS constants, the collection interval is 0.0 and the delay-time array is
            // empty. With them, the delay times are copied into a new array, and a null source
            // array raises ArgumentNullException.
            double collectionInterval = constants.dlsConstants != null ? constants.dlsConstants.Value.collectionInterval * 1.0 : 0.0;
            double[] delayTimes;
            if (constants.dlsConstants != null)
            {
                double[] array = constants.dlsConstants.Value.delayTimes;
                if (array == null)
                    throw new ArgumentNullException("array");
                delayTimes = new double[array.Length];
                for (int index = 0; index < delayTimes.Length; ++index)
                    delayTimes[index] = array[index] * 1.0;
            }
            else
                delayTimes = Array.Empty<double>();
            // Without laser constants, the wavelength is 0.0 and the class is NanostarDefault.
            // Otherwise ParametersHandlers.translateWavelengthToFrontEnd translates the class.
            double laserWavelength = constants.laser != null ? constants.laser.Value.wavelength * 1.0 : 0.0;
            Shared.WavelengthClass wavelengthClass = constants.laser != null ? ParametersHandlers.translateWavelengthToFrontEnd(constants.laser.Value.wavelengthClass) : Shared.WavelengthClass.NanostarDefault;
            // fanControl comes from the capabilities. The two enabled flags come from the optional
            // fanControl constants and default to false.
            bool fanControl = instrumentInfo.capabilities.fan;
            bool fanControlEnabled = constants.fanControl != null ? constants.fanControl.Value.fanControlEnabled : false;
            bool fanControlViewEnabled = constants.fanControl != null ? constants.fanControl.Value.fanControlViewEnabled : false;
            Shared.AttenuationDefaults attenuationDefaults;
            // Absent attenuation defaults become four zeros. Otherwise the values are copied in
            // the order lower target, lower threshold, upper target, upper threshold.
            if (constants.attenuationDefaults == null)
            {
                attenuationDefaults = new Shared.AttenuationDefaults(0, 0, 0, 0);
            }
            else
            {
                DaemonTypes.AutoAttenuationConfig value = constants.attenuationDefaults.Value;
                attenuationDefaults = new Shared.AttenuationDefaults(value.lowerTarget, value.lowerThreshold, value.upperTarget, value.upperThreshold);
            }
            // The command map is keyed by client daemon. TranslateDaemonCommands returns None for
            // a daemon type whose name Shared.Daemon.FromString does not recognize, and
            // SeqModule.Choose drops that entry, so such daemons are left out of the map.
            FSharpMap<Shared.Daemon, agu<string, string>[]> commands = MapModule.OfSeq<Shared.Daemon, agu<string, string>[]>(SeqModule.Choose<Tuple<DaemonTypes.DaemonType, DaemonTypes.CommandDescription[]>, Tuple<Shared.Daemon, agu<string, string>[]>>(Dispatcher.TranslateDaemonCommands.Instance, MapModule.ToSeq<DaemonTypes.DaemonType, DaemonTypes.CommandDescription[]>(instrumentInfo.commands)));
            // The leading true is the first HardwareInfo field, and the rest follow the
            // constructor's positional order. Several neighbouring arguments share a type, so two
            // of them swapped would still compile.
            Shared.HardwareInfo hardwareInfo = new Shared.HardwareInfo(true, benchSerialNumber, collectionInterval, computerName, delayTimes, version, instrumentType, productionModelNumber, serialNumber, laserWavelength, wavelengthClass, fanControl, fanControlEnabled, fanControlViewEnabled, attenuationDefaults, commands);
            dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewHardwareInfo(hardwareInfo)));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<TORRETO.Dynamo.Management.Types.InstrumentMsg> startHwInfo<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<TORRETO.Dynamo.Management.Types.InstrumentMsg>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<TORRETO.Dynamo.Management.Types.InstrumentMsg>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-hw-info-%P()", new object[] { index }, null)), subMgr, new Dispatcher.HardwareInfoDispatcher(dispatch));
        }

        /// <summary>
        /// Returns Dispatcher.timeout. DataDispatcher uses it as the least gap between two DLS
        /// readings sent to the client.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static TimeSpan minReadingInterval
        {
            get
            {
                return Dispatcher.timeout;
            }
        }

        /// <summary>
        /// The one stateful reading dispatcher. Its DataState starts at DateTimeOffset.MinValue
        /// with nothing remembered, so the first DLS reading always passes the interval check. The
        /// name carries both indexes: instrument 0 and index 2 give dispatch-data-0-2.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static IActorRef<Readings.Reading> startData<a, b>(IActorRefFactory parent, a instIndex, b index, IActorRef<PubSub.Subscribe<Readings.Reading>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            Dispatcher.DataState state = new Dispatcher.DataState(DateTimeOffset.MinValue, null);
            return Dispatcher.startWithState<Readings.Reading, Dispatcher.DataState>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<a, b>>("dispatch-data-%P()-%P()", new object[] { instIndex, index }, null)), subMgr, state, new Dispatcher.DataDispatcher(dispatch));
        }

        /// <summary>
        /// Splits a control client's name into a display name and an application. Sends them, with
        /// the client's IP address, as a Some ConnectedUser.
        /// </summary>
        internal static void dispatchControlClient(FSharpFunc<Shared.ClientMsg, Unit> dispatch, DaemonTypes.ControlClient highestControlClient, Unit unitVar)
        {
            // The pattern is unanchored and needs at least two @ signs. Group 1 is the text before
            // the first @, group 2 the text between the first two, and group 3 what follows up to
            // the next @ or the end. Example: user@PC1@ASTRA gives user, PC1 and ASTRA, while
            // a@b@c@d matches a@b@c, so group 3 is c.
            Match match = Regex.Match(highestControlClient.name, "([^@]*)@([^@]*)@([^@]*)");
            string str1;
            Shared.Application str2;
            if (match.Success)
            {
                Shared.Application application1;
                // Application names are compared exactly and case-sensitively. Any other text
                // becomes NewOtherApplication carrying that text.
                if (string.Equals(match.Groups[3].Value, "DYNAMICS Touch"))
                    application1 = Shared.Application.Dynamo;
                else if (string.Equals(match.Groups[3].Value, "DYNAMICS"))
                    application1 = Shared.Application.Dynamics;
                else if (string.Equals(match.Groups[3].Value, "ASTRA"))
                    application1 = Shared.Application.Astra;
                else if (string.Equals(match.Groups[3].Value, "Firmware"))
                    application1 = Shared.Application.Firmware;
                else
                    application1 = Shared.Application.NewOtherApplication(match.Groups[3].Value);
                Shared.Application application2 = application1;
                // An empty first group drops the leading part of the display name. So
                // @PC1@DYNAMICS shows PC1 with application Dynamics, while user@PC1@DYNAMICS shows
                // user@PC1.
                if (match.Groups[1].Value.Length > 0)
                {
                    str1 = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, string>>("%P()@%P()", new object[] { match.Groups[1].Value, match.Groups[2].Value }, null));
                    str2 = application2;
                }
                else
                {
                    str1 = match.Groups[2].Value;
                    str2 = application2;
                }
            }
            else
            {
                // Names without two @ signs fall back to a substring search, run in order. The
                // parenthesized Touch marker is tested before plain DYNAMICS, so PC1 (DYNAMICS
                // Touch) becomes PC1 plus a trailing space, with application Dynamo. PC1 DYNAMICS
                // Touch, without parentheses, hits the DYNAMICS branch and becomes PC1 followed by
                // two spaces and Touch. Replace removes only the marker text, never the spaces
                // around it.
                string input = highestControlClient.name;
                if (input.Contains("(DYNAMICS Touch)"))
                {
                    str1 = input.Replace("(DYNAMICS Touch)", "");
                    str2 = Shared.Application.Dynamo;
                }
                else if (input.Contains("DYNAMICS"))
                {
                    str1 = input.Replace("DYNAMICS", "");
                    str2 = Shared.Application.Dynamics;
                }
                else if (input.Contains("ASTRA"))
                {
                    str1 = input.Replace("ASTRA", "");
                    str2 = Shared.Application.Astra;
                }
                else if (input.Contains("Firmware"))
                {
                    str1 = input.Replace("Firmware", "");
                    str2 = Shared.Application.Firmware;
                }
                else
                {
                    // No known marker was found, so the whole name is shown with
                    // UnknownApplication.
                    str1 = input;
                    str2 = Shared.Application.UnknownApplication;
                }
            }
            FSharpFunc<Shared.ClientMsg, Unit> fsharpFunc = dispatch;
            Shared.ConnectedUser inner = new Shared.ConnectedUser(highestControlClient.ipAddress, str1, str2);
            Shared.ClientMsg client = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewControlClient(FSharpOption<Shared.ConnectedUser>.Some(inner)));
            fsharpFunc.Invoke(client);
        }

        /// <summary>
        /// Reports the control client with the highest control level. It sends None when the array
        /// is empty or when the best level is NoControl. InstrumentStateDispatcher calls it only
        /// after checking that the option is Some, so .Value is read directly.
        /// </summary>
        internal static void dispatchHighestControlClient(FSharpFunc<Shared.ClientMsg, Unit> dispatch, FSharpOption<StateTypes.IControlState> option, Unit unitVar)
        {
            StateTypes.IControlState controlState = option.Value;
            DaemonTypes.ControlClient[] controlClients = controlState.ControlClients;
            if (controlClients.Length == 0)
            {
                dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewControlClient(null)));
                return;
            }
            DaemonTypes.ControlClient controlClient = controlClients[0];
            DaemonTypes.ClientControlLevel controlLevel = controlClient.controlLevel;
            // Only a strictly greater level replaces the current pick, so the first client wins a
            // tie. Example: levels [L1; L2; L2] with L2 above L1 pick position 1, not 2.
            for (int index = 1; index < controlClients.Length; ++index)
            {
                DaemonTypes.ControlClient controlClient2 = controlClients[index];
                DaemonTypes.ClientControlLevel clientControlLevel = controlClient2.controlLevel;
                if (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<DaemonTypes.ClientControlLevel>(clientControlLevel, controlLevel))
                {
                    controlLevel = clientControlLevel;
                    controlClient = controlClient2;
                }
            }
            // If even the highest level equals NoControl, nobody holds control, and the client
            // gets None instead of a user.
            if (controlClient.controlLevel.Equals((object)DaemonTypes.ClientControlLevel.NoControl, LanguagePrimitives.GenericEqualityComparer))
            {
                dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewControlClient(null)));
                return;
            }
            Dispatcher.dispatchControlClient(dispatch, controlClient, null);
        }

        /// <summary>
        /// This dispatcher is stateless. Both indexes go into its name, for example
        /// dispatch-inst-state-0-1.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static IActorRef<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> startInstrumentState<a, b>(IActorRefFactory parent, a instIndex, b index, IActorRef<PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<a, b>>("dispatch-inst-state-%P()-%P()", new object[] { instIndex, index }, null)), subMgr, new Dispatcher.InstrumentStateDispatcher(dispatch));
        }

        /// <summary>
        /// Builds the set of alarm names to ignore for an instrument type. It starts from a common
        /// list, adds Auto Inject for Nanostar2, and adds a block of camera, stage, door and laser
        /// names for WPR3. The result is an FSharpSet, so names added twice, such as Power Button
        /// Released, Laser State or Enable Auto Attenuation, become one entry. Membership is exact
        /// and case-sensitive, so Parameters Updated and Parameters updated are two separate
        /// entries.
        /// </summary>
        internal static FSharpSet<string> ignoredAlarms(InfoTypes.InstrumentType instType)
        {
            ListCollector<string> listCollector = new ListCollector<string>();
            listCollector.Add("Disposable Cuvette");
            listCollector.Add("Power Button Released");
            listCollector.Add("Heartbeat");
            listCollector.Add("Parameters Updated");
            listCollector.Add("Parameters updated");
            listCollector.Add("Laser Dither State");
            listCollector.Add("Laser State");
            listCollector.Add("Door Interlock");
            listCollector.Add("Calculating Dark Offsets");
            listCollector.Add("Zero Feedback");
            listCollector.Add("Calibrating Feedback");
            listCollector.Add("Temperature");
            listCollector.Add("Door Closed");
            listCollector.Add("Power Button Released");
            listCollector.Add("Critical Maintenance Required");
            listCollector.Add("Maintenance Required");
            listCollector.Add("TEM");
            listCollector.Add("Dry Gas");
            listCollector.Add("Auto Adjusting LED");
            listCollector.Add("Set Peak Weights");
            listCollector.Add("Analog Out Scale");
            listCollector.Add("TEV Installed");
            listCollector.Add("Inject Out");
            // Auto Inject is ignored only for Nanostar2; every other type keeps that alarm.
            if (instType.Equals((object)InfoTypes.InstrumentType.Nanostar2, LanguagePrimitives.GenericEqualityComparer))
                listCollector.Add("Auto Inject");
            listCollector.Add("Alarm Out");
            listCollector.Add("Peltier Temperature Lock");
            listCollector.Add("Observer Connected");
            listCollector.Add("Mode Change");
            listCollector.Add("Run Started");
            listCollector.Add("Detector Flow Warning");
            listCollector.Add("Cross Flow Servo Warning");
            listCollector.Add("Inlet Flow Warning");
            listCollector.Add("Inject Flow Warning");
            listCollector.Add("Pressure Controller Warning");
            listCollector.Add("InternalResetPurgeValvesTimer");
            listCollector.Add("InternalResetSecFlushTimer");
            listCollector.Add("Auto Attenuation Failed");
            listCollector.Add("Auto Attenuation Retry Limit Reached");
            listCollector.Add("Database Grab In Progress");
            listCollector.Add("Processing Event");
            listCollector.Add("System Temperature Lock");
            listCollector.Add("Start Up Check Running");
            listCollector.Add("Pressure");
            listCollector.Add("Load");
            listCollector.Add("Flush");
            listCollector.Add("Pressurized");
            listCollector.Add("Leak Check");
            listCollector.Add("Cell Leak");
            listCollector.Add("Output");
            listCollector.Add("Zeta Module Overheat Internal");
            // The WPR3 block repeats several names already listed above; the set keeps one copy of
            // each.
            if (instType.Equals((object)InfoTypes.InstrumentType.WPR3, LanguagePrimitives.GenericEqualityComparer))
            {
                listCollector.Add("Camera");
                listCollector.Add("Camera Active");
                listCollector.Add("Snapshot In Progress");
                listCollector.Add("Barcode Decode In Progress");
                listCollector.Add("Plate Clamp");
                listCollector.Add("Door Opening");
                listCollector.Add("Door Closing");
                listCollector.Add("Camera Light");
                listCollector.Add("Top Light");
                listCollector.Add("Laser");
                listCollector.Add("Laser Enable Pending");
                listCollector.Add("Stage Moving");
                listCollector.Add("Stage At Load Position");
                listCollector.Add("Enable Auto Attenuation");
                listCollector.Add("Performing SSS");
                listCollector.Add("Finding Well");
                listCollector.Add("Moving with Attenuation");
                listCollector.Add("Calibrating Wellplate");
                listCollector.Add("Aquiring Image");
                listCollector.Add("Door Open With Post Close Actions");
                listCollector.Add("Laser State");
                listCollector.Add("Laser Dither State");
                listCollector.Add("Enable Auto Attenuation");
                listCollector.Add("Auto Attenuation Failed");
                listCollector.Add("Auto Attenuation Retry Limit Reached");
                listCollector.Add("Inject");
            }
            // ListCollector.Close yields an F# list, which the set constructor orders and
            // deduplicates.
            return new FSharpSet<string>((IEnumerable<string>)listCollector.Close());
        }

        /// <summary>
        /// Precomputes, for each daemon type, arrays of MappedAlarm (a client alarm with a bitmask)
        /// by running MappedAlarmsSequence over the given alarms together with the instrument type.
        /// The actor state starts as an empty map from daemon type to Shared.Alarm arrays.
        /// AlarmsDispatcher receives dispatch and the precomputed map.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1, 1, 1 })]
        internal static IActorRef<FSharpList<InfoTypes.RawAlarmUpdate>> startAlarms<a, b>(IActorRefFactory parent, a instIndex, b index, InfoTypes.InstrumentType instType, IEnumerable<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> alarms, IActorRef<PubSub.Subscribe<FSharpList<InfoTypes.RawAlarmUpdate>>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            // MapModule.OfSeq keeps the last pair when a daemon type occurs more than once in the
            // sequence.
            FSharpMap<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]> mappedAlarms = MapModule.OfSeq<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]>((IEnumerable<Tuple<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]>>)new Dispatcher.MappedAlarmsSequence(instType, alarms, null, 0, null));
            return Dispatcher.startWithState<FSharpList<InfoTypes.RawAlarmUpdate>, FSharpMap<DaemonTypes.DaemonType, Shared.Alarm[]>>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<a, b>>("dispatch-alarms-%P()-%P()", new object[] { instIndex, index }, null)), subMgr, MapModule.Empty<DaemonTypes.DaemonType, Shared.Alarm[]>(), new Dispatcher.AlarmsDispatcher(dispatch, mappedAlarms));
        }

        /// <summary>
        /// The receive cycle of the untyped software-alarms actor. It binds the next message to a
        /// SoftwareAlarmsReceive holding ps, the context and the current SoftwareAlarmsState. Each
        /// handled message builds a new state and calls this method again to wait for the next one.
        /// </summary>
        internal static Effect<object> softwareAlarmsLoop(pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps, Actor<object> ctx, Dispatcher.SoftwareAlarmsState state)
        {
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new Dispatcher.SoftwareAlarmsReceive(ps, ctx, state));
        }

        /// <summary>
        /// Replaces any firmware communication alarm with one for errorMsg. Alarms are matched by
        /// btn; if removing the old one changes the list, the shortened list is sent as its own
        /// update first. The list with the new alarm appended at the end follows. Example: [A;
        /// F(old)] sends [A] and then [A; F(new)], while [A] sends only [A; F(new)]. The returned
        /// list becomes the new state.
        /// </summary>
        internal static FSharpList<Shared.Alarm> addFwCommunicationErrorAlarm(pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps, Dispatcher.SoftwareAlarmsState state, string errorMsg)
        {
            Shared.Alarm alarm = Alarms.fwCommunicationError(errorMsg);
            FSharpList<Shared.Alarm> source = Alarms.removeAlarm(alarm.btn, state._softwareAlarms);
            // The intermediate list is sent only when removeAlarm's result differs in length from
            // the current alarms.
            if (source.Length != state._softwareAlarms.Length)
            {
                Shared.ClientMsg client = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewSoftwareAlarmState(source));
                ps.dispatch.Invoke(client);
            }
            FSharpList<Shared.Alarm> list = Operators.op_Append<Shared.Alarm>(source, FSharpList<Shared.Alarm>.Cons(alarm, FSharpList<Shared.Alarm>.Empty));
            Shared.ClientMsg client1 = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewSoftwareAlarmState(list));
            ps.dispatch.Invoke(client1);
            return list;
        }

        /// <summary>
        /// Wraps the current ps, ctx and state in an FwCommunicationHandler. SoftwareAlarmsReceive
        /// invokes that handler with the firmware communication message.
        /// </summary>
        internal static FSharpFunc<FwCommunicationMonitorMsg, Effect<object>> handleFwCommunication(pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps, Actor<object> ctx, Dispatcher.SoftwareAlarmsState state)
        {
            return new Dispatcher.FwCommunicationHandler(ps, ctx, state);
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static IActorRef<InfoTypes.ConnectionState> startInstConn<a, b>(IActorRefFactory parent, a instIndex, b index, IActorRef<PubSub.Subscribe<InfoTypes.ConnectionState>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<InfoTypes.ConnectionState>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<a, b>>("dispatch-inst-conn-%P()-%P()", new object[] { instIndex, index }, null)), subMgr, new Dispatcher.InstConnDispatcher(dispatch));
        }

        /// <summary>
        /// Takes the reporter's own ps.sub as the subscription manager instead of receiving one,
        /// and forwards each error's details.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<CatastrophicError.Error> startErrorReporter<a>(IActorRefFactory parent, a index, CatastrophicError.Reporter reporter, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
        {
            return Dispatcher.start<CatastrophicError.Error>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, a>("dispatch-error-%P()", new object[] { index }, null)), reporter.ps.sub, new Dispatcher.ErrorReporterDispatcher(dispatch));
        }

        [Serializable]
        internal sealed partial class ReceiveHandler<t, s> : FSharpFunc<t, Effect<t>>
        {
            /// <summary>
            /// Everything the next turn of loop needs: the curried dispatch function, the actor
            /// context, and the state as it was before this message.
            /// </summary>
            public FSharpFunc<s, FSharpFunc<Tuple<t, Actor<t>>, s>> dispatch;
            public Actor<t> ctx;
            public s state;

            [DebuggerNonUserCode]
            internal ReceiveHandler(FSharpFunc<s, FSharpFunc<Tuple<t, Actor<t>>, s>> dispatch, Actor<t> ctx, s state)
            {
                this.dispatch = dispatch;
                this.ctx = ctx;
                this.state = state;
            }
        }

        /// <summary>
        /// Starts the receive cycle: invoked with an actor context, it enters loop with initState.
        /// </summary>
        [Serializable]
        internal sealed class InitialLoop<t, s> : FSharpFunc<Actor<t>, Effect<t>>
        {
            public s initState;
            public FSharpFunc<s, FSharpFunc<Tuple<t, Actor<t>>, s>> dispatch;

            [DebuggerNonUserCode]
            internal InitialLoop(s initState, FSharpFunc<s, FSharpFunc<Tuple<t, Actor<t>>, s>> dispatch)
            {
                this.initState = initState;
                this.dispatch = dispatch;
            }

            public override Effect<t> Invoke(Actor<t> ctx)
            {
                return Dispatcher.loop<t, s>(this.dispatch, ctx, this.initState);
            }
        }

        /// <summary>
        /// Adapts a stateless handler to the curried state-threading shape. It ignores the Unit
        /// state and the actor, passes only the message to dispatch, and returns Unit, so the state
        /// stays Unit for the actor's whole life.
        /// </summary>
        [Serializable]
        internal sealed class DispatchMessage<t> : OptimizedClosures.FSharpFunc<Unit, Tuple<t, Actor<t>>, Unit>
        {
            public FSharpFunc<t, Unit> dispatch;

            [DebuggerNonUserCode]
            internal DispatchMessage(FSharpFunc<t, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit unitVar0, Tuple<t, Actor<t>> tupledArg)
            {
                return this.dispatch.Invoke(tupledArg.Item1);
            }
        }

        /// <summary>
        /// Keeps the name and converts offset and temperature. The single shared Instance is reused
        /// for every list mapped.
        /// </summary>
        [Serializable]
        internal sealed class TranslateSolventOffset : FSharpFunc<TORRETO.DynamoCore.Common.Common.SolventOffset, Shared.SolventOffset>
        {
            internal static readonly Dispatcher.TranslateSolventOffset Instance = new Dispatcher.TranslateSolventOffset();

            [DebuggerNonUserCode]
            internal TranslateSolventOffset()
            {
            }

            public override Shared.SolventOffset Invoke(TORRETO.DynamoCore.Common.Common.SolventOffset solventOffset)
            {
                return new Shared.SolventOffset(solventOffset.name, Common.convWithInfHandling(solventOffset.offset), Common.convWithInfHandling(solventOffset.temperature));
            }
        }

        /// <summary>
        /// Builds the client cuvette from the core one with translateCuvetteId,
        /// translateSolventOffsets, translateTurbidity and translateCuvetteVolume. The calibration
        /// constant stays None when absent, and Id, name and serialNumber are copied unchanged.
        /// </summary>
        [Serializable]
        internal sealed class TranslateCuvette : FSharpFunc<TORRETO.DynamoCore.Common.Cuvettes.Cuvette, Shared.Cuvette>
        {
            internal static readonly Dispatcher.TranslateCuvette Instance = new Dispatcher.TranslateCuvette();

            [DebuggerNonUserCode]
            internal TranslateCuvette()
            {
            }

            public override Shared.Cuvette Invoke(TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette)
            {
                int id = cuvette.Id;
                string name = cuvette.name;
                Shared.CuvetteId cuvetteId = Dispatcher.translateCuvetteId(cuvette.cuvetteId);
                FSharpOption<double> calibrationConstant = cuvette.calibrationConstant != null ? FSharpOption<double>.Some(Common.convWithInfHandling(cuvette.calibrationConstant.Value)) : null;
                return new Shared.Cuvette(id, name, cuvetteId, calibrationConstant, Dispatcher.translateSolventOffsets(cuvette.solventOffsets), Dispatcher.translateTurbidity(cuvette.turbidity), Dispatcher.translateCuvetteVolume(cuvette.cuvetteVolume), cuvette.serialNumber);
            }
        }

        /// <summary>
        /// Keeps cuvettes whose Id is 0 or greater. A negative Id, such as -1, is filtered out
        /// before translation.
        /// </summary>
        [Serializable]
        internal sealed class IsValidCuvette : FSharpFunc<TORRETO.DynamoCore.Common.Cuvettes.Cuvette, bool>
        {
            internal static readonly Dispatcher.IsValidCuvette Instance = new Dispatcher.IsValidCuvette();

            [DebuggerNonUserCode]
            internal IsValidCuvette()
            {
            }

            public override bool Invoke(TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette)
            {
                return cuvette.Id >= 0;
            }
        }

        /// <summary>
        /// Filters, translates and sends the whole list as one WorkflowStoreResponse. Every message
        /// carries the full list, and an empty or fully filtered input still sends an empty list.
        /// </summary>
        [Serializable]
        internal sealed class CuvettesDispatcher : FSharpFunc<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal CuvettesDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette> cuvettes)
            {
                FSharpList<Shared.Cuvette> list = ListModule.Map<TORRETO.DynamoCore.Common.Cuvettes.Cuvette, Shared.Cuvette>(Dispatcher.TranslateCuvette.Instance, ListModule.Filter<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>(Dispatcher.IsValidCuvette.Instance, cuvettes));
                Shared.ClientMsg clientMsg = Shared.ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewCuvettes(list));
                return this.dispatch.Invoke(clientMsg);
            }
        }

        /// <summary>
        /// Splits the viscosity union into a model, a value and an optional reference temperature.
        /// Constant gives model Constant, its converted value and no reference temperature. Any
        /// other case is cast to Aqueous and gives model Aqueous, its converted reference viscosity
        /// and its converted reference temperature. refractiveIndex is copied without conversion.
        /// </summary>
        [Serializable]
        internal sealed class TranslateSolvent : FSharpFunc<TORRETO.DynamoCore.Common.Solvents.Solvent, Shared.Solvent>
        {
            internal static readonly Dispatcher.TranslateSolvent Instance = new Dispatcher.TranslateSolvent();

            [DebuggerNonUserCode]
            internal TranslateSolvent()
            {
            }

            public override Shared.Solvent Invoke(TORRETO.DynamoCore.Common.Solvents.Solvent solvent)
            {
                string name = solvent.name;
                int id = solvent.Id;
                Shared.TemperatureModel viscosityModel = solvent.viscosity is TORRETO.DynamoCore.Common.Solvents.Viscosity.Constant ? Shared.TemperatureModel.Constant : Shared.TemperatureModel.Aqueous;
                double refractiveIndex = solvent.refractiveIndex;
                double viscosity;
                TORRETO.DynamoCore.Common.Solvents.Viscosity viscosity1 = solvent.viscosity;
                if (!(viscosity1 is TORRETO.DynamoCore.Common.Solvents.Viscosity.Constant))
                {
                    TORRETO.DynamoCore.Common.Solvents.Viscosity.Aqueous aqueous = (TORRETO.DynamoCore.Common.Solvents.Viscosity.Aqueous)viscosity1;
                    viscosity = Common.convWithInfHandling(aqueous.reference);
                }
                else
                {
                    TORRETO.DynamoCore.Common.Solvents.Viscosity.Constant constant = (TORRETO.DynamoCore.Common.Solvents.Viscosity.Constant)viscosity1;
                    viscosity = Common.convWithInfHandling(constant.value);
                }
                FSharpOption<double> referenceTemperature;
                if (!(solvent.viscosity is TORRETO.DynamoCore.Common.Solvents.Viscosity.Constant))
                {
                    TORRETO.DynamoCore.Common.Solvents.Viscosity.Aqueous aqueous = (TORRETO.DynamoCore.Common.Solvents.Viscosity.Aqueous)solvent.viscosity;
                    referenceTemperature = FSharpOption<double>.Some(Common.convWithInfHandling(aqueous.referenceTemperature));
                }
                else
                    referenceTemperature = null;
                // An aqueous dielectric constant sends model Aqueous with value 0.0. A fixed
                // constant sends its own value, copied without conversion.
                Shared.DielectricConstantModel dielectricModel = solvent.dielectricConstant.IsAqueousDielectricConstant ? Shared.DielectricConstantModel.Aqueous : Shared.DielectricConstantModel.Fixed;
                TORRETO.DynamoCore.Common.Solvents.DielectricConstant dielectricConstant = solvent.dielectricConstant;
                double dielectricConstant1;
                if (!dielectricConstant.IsAqueousDielectricConstant)
                    dielectricConstant1 = ((TORRETO.DynamoCore.Common.Solvents.DielectricConstant.FixedDielectricConstant)dielectricConstant).value;
                else
                    dielectricConstant1 = 0.0;
                return new Shared.Solvent(name, id, viscosityModel, refractiveIndex, viscosity, referenceTemperature, dielectricModel, dielectricConstant1);
            }
        }

        /// <summary>
        /// Sends every solvent, with no Id filtering of the kind the cuvette path applies.
        /// </summary>
        [Serializable]
        internal sealed class SolventsDispatcher : FSharpFunc<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal SolventsDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent> solvents)
            {
                FSharpList<Shared.Solvent> list = ListModule.Map<TORRETO.DynamoCore.Common.Solvents.Solvent, Shared.Solvent>(Dispatcher.TranslateSolvent.Instance, solvents);
                Shared.ClientMsg clientMsg = Shared.ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewSolvents(list));
                return this.dispatch.Invoke(clientMsg);
            }
        }

        /// <summary>
        /// Reports only the first result in the list and sends nothing for an empty list. Start
        /// pressure, end pressure and GetPercentChange are converted; the date is copied as it is.
        /// </summary>
        [Serializable]
        internal sealed class LeakCheckDispatcher : FSharpFunc<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal LeakCheckDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult> lCheck)
            {
                if (lCheck.Length > 0)
                {
                    Shared.LeakCheckResultData leakCheckResultData = new Shared.LeakCheckResultData(Common.convWithInfHandling(lCheck[0].startPressure), Common.convWithInfHandling(lCheck[0].endPressure), Common.convWithInfHandling(lCheck[0].GetPercentChange), lCheck[0].date);
                    return this.dispatch.Invoke(Shared.ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewLeakCheck(leakCheckResultData)));
                }
                return null;
            }
        }

        /// <summary>
        /// Hands a non-empty list, together with dispatch, to Dispatcher.axf. An empty list
        /// produces no message.
        /// </summary>
        [Serializable]
        internal sealed class ColorStoreDispatcher : FSharpFunc<FSharpList<TORRETO.DynamoCore.Common.ColorStore.ColorScheme>, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ColorStoreDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(FSharpList<TORRETO.DynamoCore.Common.ColorStore.ColorScheme> cStore)
            {
                if (cStore.Length > 0)
                {
                    Dispatcher.axf(this.dispatch, cStore, null);
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Delegates entirely to PresetHandlers.translateDynamoPresetForExpActor.
        /// </summary>
        [Serializable]
        internal sealed class TranslatePreset : FSharpFunc<TORRETO.DynamoCore.Common.Presets.DynamoPreset, Shared.Preset>
        {
            internal static readonly Dispatcher.TranslatePreset Instance = new Dispatcher.TranslatePreset();

            [DebuggerNonUserCode]
            internal TranslatePreset()
            {
            }

            public override Shared.Preset Invoke(TORRETO.DynamoCore.Common.Presets.DynamoPreset preset)
            {
                return PresetHandlers.translateDynamoPresetForExpActor(preset);
            }
        }

        [Serializable]
        internal sealed partial class PresetsDispatcher : FSharpFunc<FSharpList<TORRETO.DynamoCore.Common.Presets.DynamoPreset>, Unit>
        {
            /// <summary>
            /// Holds only the client dispatch function, as do the settings and polling dispatchers
            /// below.
            /// </summary>
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal PresetsDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
        }

        /// <summary>
        /// Rebuilds the date with DateTime.FromBinary, so the stored long must be in the
        /// DateTime.ToBinary format. Workflow and instrument type go through their own front-end
        /// translators.
        /// </summary>
        [Serializable]
        internal sealed class TranslateExperiment : FSharpFunc<TORRETO.Dynamo.Management.Storage.Experiments.Experiment, Shared.Experiment>
        {
            internal static readonly Dispatcher.TranslateExperiment Instance = new Dispatcher.TranslateExperiment();

            [DebuggerNonUserCode]
            internal TranslateExperiment()
            {
            }

            public override Shared.Experiment Invoke(TORRETO.Dynamo.Management.Storage.Experiments.Experiment experiment)
            {
                return new Shared.Experiment(experiment.name, experiment.Id, DateTime.FromBinary(experiment.date), ParametersHandlers.translateWorkflowToFrontEnd(experiment.workflow), InstrumentHandlers.translateInstTypeToFrontEnd(experiment.instrumentType));
            }
        }

        /// <summary>
        /// Sends the full translated experiment list as an ExperimentStoreResponse, keeping list
        /// order.
        /// </summary>
        [Serializable]
        internal sealed class ExperimentsDispatcher : FSharpFunc<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ExperimentsDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment> experiments)
            {
                FSharpList<Shared.Experiment> list = ListModule.Map<TORRETO.Dynamo.Management.Storage.Experiments.Experiment, Shared.Experiment>(Dispatcher.TranslateExperiment.Instance, experiments);
                Shared.ClientMsg clientMsg = Shared.ClientMsg.NewExperimentStoreResponse(Shared.ExperimentStoreResponseMsg.NewExperiments(list));
                return this.dispatch.Invoke(clientMsg);
            }
        }

        [Serializable]
        internal sealed partial class ExportSettingsDispatcher : FSharpFunc<TORRETO.Dynamo.Management.XML.Config.ExportSettings, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ExportSettingsDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
        }

        [Serializable]
        internal sealed partial class ResultsSettingsDispatcher : FSharpFunc<TORRETO.Dynamo.Management.XML.Config.ResultsSettings, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ResultsSettingsDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
        }

        [Serializable]
        internal sealed partial class TemperatureSettingsDispatcher : FSharpFunc<TORRETO.Dynamo.Management.XML.Config.TemperatureSettings, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal TemperatureSettingsDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
        }

        [Serializable]
        internal sealed partial class PollingDispatcher : FSharpFunc<TORRETO.Dynamo.Management.Polling.PollingActor.PollingMsg, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal PollingDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
        }

        /// <summary>
        /// Turns a (daemon type, command descriptions) pair into a client daemon and an array of
        /// agu pairs built from cmd and desc. It returns None when Shared.Daemon.FromString does
        /// not know the type's Name, which lets Choose drop the entry. A null command array raises
        /// ArgumentNullException.
        /// </summary>
        [Serializable]
        internal sealed class TranslateDaemonCommands : FSharpFunc<Tuple<DaemonTypes.DaemonType, DaemonTypes.CommandDescription[]>, FSharpOption<Tuple<Shared.Daemon, agu<string, string>[]>>>
        {
            internal static readonly Dispatcher.TranslateDaemonCommands Instance = new Dispatcher.TranslateDaemonCommands();

            [DebuggerNonUserCode]
            internal TranslateDaemonCommands()
            {
            }

            public override FSharpOption<Tuple<Shared.Daemon, agu<string, string>[]>> Invoke(Tuple<DaemonTypes.DaemonType, DaemonTypes.CommandDescription[]> tupledArg)
            {
                DaemonTypes.DaemonType info_type = tupledArg.Item1;
                DaemonTypes.CommandDescription[] info_commands = tupledArg.Item2;
                FSharpOption<Shared.Daemon> daemon1 = Shared.Daemon.FromString(info_type.Name);
                if (daemon1 == null)
                    return null;
                Shared.Daemon fst = daemon1.Value;
                if (info_commands == null)
                    throw new ArgumentNullException("array");
                agu<string, string>[] snd = new agu<string, string>[info_commands.Length];
                for (int index = 0; index < snd.Length; ++index)
                {
                    DaemonTypes.CommandDescription command = info_commands[index];
                    snd[index] = new agu<string, string>(command.cmd, command.desc);
                }
                return FSharpOption<Tuple<Shared.Daemon, agu<string, string>[]>>.Some(new Tuple<Shared.Daemon, agu<string, string>[]>(fst, snd));
            }
        }

        /// <summary>
        /// Routes instrument messages. InstrumentDetected sends the detected IP list as an
        /// InstrumentList, and InstrumentConnectionFailed sends nothing. Every other case goes to
        /// dispatchHardwareInfo, which accepts only InstrumentSelected.
        /// </summary>
        [Serializable]
        internal sealed class HardwareInfoDispatcher : FSharpFunc<TORRETO.Dynamo.Management.Types.InstrumentMsg, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal HardwareInfoDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(TORRETO.Dynamo.Management.Types.InstrumentMsg msg)
            {
                TORRETO.Dynamo.Management.Types.InstrumentMsg instrumentMsg = msg;
                if (!(instrumentMsg is TORRETO.Dynamo.Management.Types.InstrumentMsg.InstrumentDetected))
                {
                    if (instrumentMsg.IsInstrumentConnectionFailed)
                        return null;
                    Dispatcher.dispatchHardwareInfo(this.dispatch, msg, null);
                    return null;
                }
                TORRETO.Dynamo.Management.Types.InstrumentMsg.InstrumentDetected instrumentDetected = (TORRETO.Dynamo.Management.Types.InstrumentMsg.InstrumentDetected)instrumentMsg;
                FSharpList<string> instrumentIps = instrumentDetected.instrumentIps;
                this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewInstrumentList(instrumentIps)));
                return null;
            }
        }

        /// <summary>
        /// The data dispatcher's immutable state. It records when a DLS reading was last sent and,
        /// if any, the newest finished-integration DLS reading seen since then. DataDispatcher
        /// returns a new instance for every message.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class DataState : IEquatable<Dispatcher.DataState>, System.Collections.IStructuralEquatable, IComparable<Dispatcher.DataState>, IComparable, System.Collections.IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DateTimeOffset _lastReadingTime;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<Readings.DlsReading> _lastDlsWithAcqDone;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal DateTimeOffset lastReadingTime
            {
                get
                {
                    return this._lastReadingTime;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal FSharpOption<Readings.DlsReading> lastDlsWithAcqDone
            {
                get
                {
                    return this._lastDlsWithAcqDone;
                }
            }

            internal DataState(DateTimeOffset lastReadingTime, FSharpOption<Readings.DlsReading> lastDlsWithAcqDone)
            {
                this._lastReadingTime = lastReadingTime;
                this._lastDlsWithAcqDone = lastDlsWithAcqDone;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Dispatcher.DataState, string>>(new PrintfFormat<FSharpFunc<Dispatcher.DataState, string>, Unit, string, string, Dispatcher.DataState>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares lastReadingTime first and the remembered reading options only when the
            /// times are equal. A null instance sorts before any non-null one.
            /// </summary>
            public int CompareTo(Dispatcher.DataState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this._lastReadingTime, obj._lastReadingTime);
                        return num != 0 ? num : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Readings.DlsReading>>(LanguagePrimitives.GenericComparer, this._lastDlsWithAcqDone, obj._lastDlsWithAcqDone);
                    }

                    return 1;
                }

                return obj == null ? 0 : -1;
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((Dispatcher.DataState)obj);
            }

            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Dispatcher.DataState obj1 = (Dispatcher.DataState)obj;
                if (this != null)
                {
                    if (obj1 != null)
                    {
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this._lastReadingTime, obj1._lastReadingTime);
                        return num != 0 ? num : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Readings.DlsReading>>(comp, this._lastDlsWithAcqDone, obj1._lastDlsWithAcqDone);
                    }

                    return 1;
                }

                return obj1 == null ? 0 : -1;
            }

            /// <summary>
            /// Mixes the reading option first and the time second. Starting from 0, step one gives
            /// -1640531527 + h(reading). Step two adds that value shifted left by 6, the same value
            /// shifted right by 2, -1640531527 and h(time).
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    int generic1 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Readings.DlsReading>>(comp, this._lastDlsWithAcqDone);
                    int num1 = -1640531527 + (num << 6) + (num >> 2) + generic1;
                    int generic2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this._lastReadingTime);
                    int num2 = -1640531527 + (num1 << 6) + (num1 >> 2) + generic2;
                    return num2;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false when obj is not a DataState. When this is null, it returns true only
            /// if obj is null too.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    Dispatcher.DataState obj1 = obj as Dispatcher.DataState;
                    return obj1 != null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this._lastReadingTime, obj1._lastReadingTime) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Readings.DlsReading>>(comp, this._lastDlsWithAcqDone, obj1._lastDlsWithAcqDone);
                }

                return !(obj != null);
            }

            public bool Equals(Dispatcher.DataState obj)
            {
                if (this != null)
                {
                    return obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this._lastReadingTime, obj._lastReadingTime) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Readings.DlsReading>>(this._lastDlsWithAcqDone, obj._lastDlsWithAcqDone);
                }

                return !(obj != null);
            }

            public sealed override bool Equals(object obj)
            {
                Dispatcher.DataState objB = obj as Dispatcher.DataState;
                return objB != null && this.Equals(objB);
            }
        }

        /// <summary>
        /// Translates readings by case. DLS readings are throttled to at most one per
        /// minReadingInterval, preferring one whose integration is done. ELS, pressurization and
        /// camera readings go out at once. Any other case sends nothing and returns a new DataState
        /// holding the same values.
        /// </summary>
        [Serializable]
        internal sealed class DataDispatcher : OptimizedClosures.FSharpFunc<Dispatcher.DataState, Tuple<Readings.Reading, Actor<Readings.Reading>>, Dispatcher.DataState>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal DataDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Dispatcher.DataState Invoke(Dispatcher.DataState state, Tuple<Readings.Reading, Actor<Readings.Reading>> tupledArg)
            {
                Readings.Reading reading = tupledArg.Item1;
                Actor<Readings.Reading> actor = tupledArg.Item2;
                DateTimeOffset lastReadingTime = state._lastReadingTime;
                FSharpOption<Readings.DlsReading> lastDlsWithAcqDone = state._lastDlsWithAcqDone;
                switch (reading.Tag)
                {
                    case 0:
                        {
                            Readings.DlsReading nonData = ((Readings.Reading.Dls)reading).Item;
                            // A finished-integration reading is remembered even when nothing is
                            // sent now, and it replaces any older remembered one. The next send
                            // therefore carries the newest finished reading seen.
                            if (nonData.acf is Readings.Acf.IntegrationDone)
                                lastDlsWithAcqDone = FSharpOption<Readings.DlsReading>.Some(nonData);
                            // Elapsed time comes from the actor system's scheduler cast to
                            // ITimeProvider, so the throttle follows that scheduler's clock.
                            TimeSpan timeSpan = ((ITimeProvider)actor.System.Scheduler).Now - state._lastReadingTime;
                            // Example with a 500 ms interval and readings at 0, 200, 400 and 600
                            // ms, where only the 200 ms reading is finished. At 0 ms the MinValue
                            // start passes the check, so that reading is sent. At 200 and 400 ms
                            // less than 500 ms has passed; the 200 ms reading is remembered. At
                            // 600 ms the gap is 600 ms, so the remembered 200 ms reading is sent
                            // instead of the 600 ms one.
                            if (LanguagePrimitives.HashCompare.GenericGreaterOrEqualIntrinsic<TimeSpan>(timeSpan, Dispatcher.minReadingInterval))
                            {
                                // The current reading is sent only when no finished reading is
                                // remembered.
                                Readings.DlsReading dlsReading = lastDlsWithAcqDone != null ? lastDlsWithAcqDone.Value : nonData;
                                this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewDlsReading(Dispatcher.translateDlsReading(dlsReading))));
                                lastReadingTime = ((ITimeProvider)actor.System.Scheduler).Now;
                                // The remembered reading is cleared after each send, so it is not
                                // sent again at the next interval.
                                lastDlsWithAcqDone = null;
                            }
                            break;
                        }
                    // ELS readings skip the throttle and are converted by translateElsReading.
                    case 3:
                        {
                            Readings.ElsReading nonData = ((Readings.Reading.Els)reading).Item;
                            this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewElsReading(Dispatcher.translateElsReading(nonData))));
                            break;
                        }
                    case 5:
                        {
                            Readings.PressurizationReading data = ((Readings.Reading.Pressurization)reading).Item;
                            this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPressurizationReading(Dispatcher.translatePressurizationReading(data))));
                            break;
                        }
                    // Camera readings pass jpegBytes straight into a new CameraReading, with no
                    // throttle.
                    case 7:
                        {
                            Readings.CameraReading data = ((Readings.Reading.CameraImage)reading).Item;
                            this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewCameraReading(new Shared.CameraReading(data.jpegBytes))));
                            break;
                        }
                }
                // Only the DLS branch changes the two values; every other branch returns them as
                // they came in.
                return new Dispatcher.DataState(lastReadingTime, lastDlsWithAcqDone);
            }
        }

        /// <summary>
        /// Converts the correlator's IntegrationTime. InstrumentStateDispatcher passes this to
        /// getStateValue together with the correlator getter and a fallback of 0.0.
        /// </summary>
        [Serializable]
        internal sealed class CorrelatorIntegrationTime : FSharpFunc<StateTypes.ICorrelatorState, double>
        {
            internal static readonly Dispatcher.CorrelatorIntegrationTime Instance = new Dispatcher.CorrelatorIntegrationTime();

            [DebuggerNonUserCode]
            internal CorrelatorIntegrationTime()
            {
            }

            public override double Invoke(StateTypes.ICorrelatorState r)
            {
                return Common.convWithInfHandling(r.IntegrationTime);
            }
        }

        /// <summary>
        /// Does for configuration what TranslateDaemonCommands does for commands. Unknown daemon
        /// names give None and are dropped by Choose, and a null parameters array raises
        /// ArgumentNullException. Each parameter becomes an agx pair of param and value, in array
        /// order.
        /// </summary>
        [Serializable]
        internal sealed class TranslateDaemonConfig : FSharpFunc<Tuple<DaemonTypes.DaemonType, DaemonTypes.DaemonConfig>, FSharpOption<Tuple<Shared.Daemon, agx<string, string>[]>>>
        {
            internal static readonly Dispatcher.TranslateDaemonConfig Instance = new Dispatcher.TranslateDaemonConfig();

            [DebuggerNonUserCode]
            internal TranslateDaemonConfig()
            {
            }

            public override FSharpOption<Tuple<Shared.Daemon, agx<string, string>[]>> Invoke(Tuple<DaemonTypes.DaemonType, DaemonTypes.DaemonConfig> tupledArg)
            {
                DaemonTypes.DaemonType info_type = tupledArg.Item1;
                DaemonTypes.DaemonConfig info_config = tupledArg.Item2;
                FSharpOption<Shared.Daemon> daemon1 = Shared.Daemon.FromString(info_type.Name);
                if (daemon1 == null)
                    return null;
                Shared.Daemon fst = daemon1.Value;
                DaemonTypes.ParameterValue[] parameters = info_config.parameters;
                if (parameters == null)
                    throw new ArgumentNullException("array");
                agx<string, string>[] snd = new agx<string, string>[parameters.Length];
                for (int index = 0; index < snd.Length; ++index)
                {
                    DaemonTypes.ParameterValue parameter = parameters[index];
                    snd[index] = new agx<string, string>(parameter.param, parameter.value);
                }
                return FSharpOption<Tuple<Shared.Daemon, agx<string, string>[]>>.Some(new Tuple<Shared.Daemon, agx<string, string>[]>(fst, snd));
            }
        }

        /// <summary>
        /// Flattens one state update into a single client InstrumentState. Each piece of the state
        /// is read with its StateTypes getter, and a piece that is None gets a fixed default, so
        /// the message always has every field. After the state it reports the highest control
        /// client when control state is present, so each update produces one or two messages.
        /// </summary>
        [Serializable]
        internal sealed class InstrumentStateDispatcher : FSharpFunc<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal InstrumentStateDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update)
            {
                // The door counts as open only when a door state exists and reports not Closed. No
                // door state means closed.
                FSharpOption<StateTypes.IDoorState> doorState = StateTypes.getDoorState.Invoke(update.state);
                bool doorOpen = doorState != null ? !doorState.Value.Closed : false;

                FSharpOption<StateTypes.IMotorDoorState> motorDoorState = StateTypes.getMotorDoorState.Invoke(update.state);
                Shared.MotorDoorState doorState2;
                if (motorDoorState != null)
                {
                    // Motor door tags 1 to 5 map to closing, open, opening, between and error. Tag
                    // 0, any other tag, and an absent motor door state all report DoorClosed.
                    switch (motorDoorState.Value.MotorDoorState.Tag)
                    {
                        case 1:
                            doorState2 = Shared.MotorDoorState.DoorClosing;
                            break;
                        case 2:
                            doorState2 = Shared.MotorDoorState.DoorOpen;
                            break;
                        case 3:
                            doorState2 = Shared.MotorDoorState.DoorOpening;
                            break;
                        case 4:
                            doorState2 = Shared.MotorDoorState.DoorBetween;
                            break;
                        case 5:
                            doorState2 = Shared.MotorDoorState.DoorError;
                            break;
                        default:
                            doorState2 = Shared.MotorDoorState.DoorClosed;
                            break;
                    }
                }
                else
                    doorState2 = Shared.MotorDoorState.DoorClosed;

                FSharpOption<StateTypes.ICuvetteState> cuvetteState = StateTypes.getCuvetteState.Invoke(update.state);
                Shared.CuvetteId cuvetteId2 = cuvetteState != null ? Dispatcher.translateCuvetteId(cuvetteState.Value.CuvetteId) : Shared.CuvetteId.NoCuvette;

                // Auto attenuation counts as enabled for any state other than Disabled. With no
                // attenuation state, it is off, and the level, targets and thresholds are all
                // zero.
                FSharpOption<StateTypes.IAttenuationState> attenuationState = StateTypes.getAttenuationState.Invoke(update.state);
                bool enabled1;
                double attLevel;
                int lowerTarget;
                int lowerThreshold;
                int upperTarget;
                int upperThreshold;
                if (attenuationState != null)
                {
                    StateTypes.IAttenuationState attenuationState1 = attenuationState.Value;
                    enabled1 = !attenuationState1.AutoAttenuationState.Equals((object)TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState.Disabled, LanguagePrimitives.GenericEqualityComparer);
                    attLevel = Common.convWithInfHandling(attenuationState1.Level);
                    lowerTarget = attenuationState1.LowerTarget;
                    lowerThreshold = attenuationState1.LowerThreshold;
                    upperTarget = attenuationState1.UpperTarget;
                    upperThreshold = attenuationState1.UpperThreshold;
                }
                else
                {
                    enabled1 = false;
                    attLevel = 0.0;
                    lowerTarget = 0;
                    lowerThreshold = 0;
                    upperTarget = 0;
                    upperThreshold = 0;
                }

                FSharpOption<StateTypes.ILaserState> laserState = StateTypes.getLaserState.Invoke(update.state);
                bool enabled2;
                double power;
                if (laserState != null)
                {
                    StateTypes.ILaserState laserState1 = laserState.Value;
                    enabled2 = laserState1.Enabled;
                    power = Common.convWithInfHandling(laserState1.Power);
                }
                else
                {
                    enabled2 = false;
                    power = 0.0;
                }

                // Without temperature state, the defaults report a locked temperature with a lock
                // range of 0.5 and a set point and limits of zero. An instrument with no
                // temperature state therefore reads as locked.
                FSharpOption<StateTypes.ITemperatureState> temperatureState = StateTypes.getTemperatureState.Invoke(update.state);
                double lockRange;
                bool temperatureLocked;
                double setPoint;
                double minimum;
                double maximum;
                if (temperatureState != null)
                {
                    StateTypes.ITemperatureState temperatureState1 = temperatureState.Value;
                    temperatureLocked = temperatureState1.Locked;
                    setPoint = Common.convWithInfHandling(temperatureState1.Target);
                    minimum = Common.convWithInfHandling(temperatureState1.Minimum);
                    maximum = Common.convWithInfHandling(temperatureState1.Maximum);
                    lockRange = Common.convWithInfHandling(temperatureState1.LockRange);
                }
                else
                {
                    lockRange = 0.5;
                    temperatureLocked = true;
                    setPoint = 0.0;
                    minimum = 0.0;
                    maximum = 0.0;
                }

                FSharpOption<StateTypes.IPowerButtonState> powerButtonState = StateTypes.getPowerButtonState.Invoke(update.state);
                bool powerButtonReleased = powerButtonState != null ? powerButtonState.Value.PowerButtonReleased : false;

                // Absent network state gives DHCP off, an empty address and mask, and port 23.
                FSharpOption<StateTypes.INetworkState> networkState = StateTypes.getNetworkState.Invoke(update.state);
                bool dhcpEnabled;
                string ipAddress;
                string subnetMask;
                int port;
                if (networkState != null)
                {
                    StateTypes.INetworkState networkState1 = networkState.Value;
                    ipAddress = networkState1.IPAddress;
                    subnetMask = networkState1.SubnetMask;
                    dhcpEnabled = networkState1.DHCPEnabled;
                    port = networkState1.Port;
                }
                else
                {
                    dhcpEnabled = false;
                    ipAddress = "";
                    subnetMask = "";
                    port = 23;
                }

                FSharpOption<StateTypes.ISPModeSettingsState> modeSettingsState = StateTypes.getSPModeSettingsState.Invoke(update.state);
                bool usbExportEnabled;
                bool collectionEnabled;
                // Without SP mode settings, collection and USB export both default to enabled.
                if (modeSettingsState != null)
                {
                    StateTypes.ISPModeSettingsState spModeSettingsState = modeSettingsState.Value;
                    collectionEnabled = spModeSettingsState.CollectionEnabled;
                    usbExportEnabled = spModeSettingsState.USBExportEnabled;
                }
                else
                {
                    collectionEnabled = true;
                    usbExportEnabled = true;
                }

                // Without startup state, the instrument counts as neither starting nor failed.
                FSharpOption<StateTypes.IStartupState> instrumentStartupState = StateTypes.getStartupState.Invoke(update.state);
                bool isStarting;
                bool hasFailedToStart;
                if (instrumentStartupState != null)
                {
                    StateTypes.IStartupState instrumentStartupState1 = instrumentStartupState.Value;
                    isStarting = instrumentStartupState1.Starting;
                    hasFailedToStart = instrumentStartupState1.Failed;
                }
                else
                {
                    hasFailedToStart = false;
                    isStarting = false;
                }

                FSharpOption<StateTypes.IOpticalFiberState> opticalFiberState = StateTypes.getOpticalFiberState.Invoke(update.state);
                // Absent optical fiber or alarm-out switch state both default to NotSwitchable.
                DaemonTypes.OpticalFiberState opticalFiberState3 = opticalFiberState != null ? opticalFiberState.Value.State : DaemonTypes.OpticalFiberState.NotSwitchable;

                FSharpOption<StateTypes.IAlarmOutSwitchState> alarmOutState = StateTypes.getAlarmOutSwitchState.Invoke(update.state);
                DaemonTypes.AlarmOutSwitchState alarmOutSwitchState3 = alarmOutState != null ? alarmOutState.Value.State : DaemonTypes.AlarmOutSwitchState.NotSwitchable;

                // Vapor sensitivity tags 1 and 2 map to Medium and High; tag 0 and any other tag
                // map to Low. Only an absent vapor state gives NotSupported.
                FSharpOption<StateTypes.IVaporState> vaporSensorState = StateTypes.getVaporState.Invoke(update.state);
                Shared.VaporSensitivity vaporSensitivity2;
                if (vaporSensorState != null)
                {
                    switch (vaporSensorState.Value.Sensitivity.Tag)
                    {
                        case 1:
                            vaporSensitivity2 = Shared.VaporSensitivity.Medium;
                            break;
                        case 2:
                            vaporSensitivity2 = Shared.VaporSensitivity.High;
                            break;
                        default:
                            vaporSensitivity2 = Shared.VaporSensitivity.Low;
                            break;
                    }
                }
                else
                    vaporSensitivity2 = Shared.VaporSensitivity.NotSupported;

                // The DLS angle getter runs twice: once for presence, which sets
                // hasSwitchableDlsAngle, and once for the value. Tags 1 and 2 map to ExternalFiber
                // and Backscatter, and other tags to Normal. An absent state gives
                // UnknownDlsAngle.
                bool hasSwitchableDlsAngle = StateTypes.getDlsAngleState.Invoke(update.state) != null;
                FSharpOption<StateTypes.IDlsAngleState> dlsAngleState = StateTypes.getDlsAngleState.Invoke(update.state);
                Shared.DlsAngle dlsAngle3;
                if (dlsAngleState != null)
                {
                    switch (dlsAngleState.Value.State.Tag)
                    {
                        case 1:
                            dlsAngle3 = Shared.DlsAngle.ExternalFiber;
                            break;
                        case 2:
                            dlsAngle3 = Shared.DlsAngle.Backscatter;
                            break;
                        default:
                            dlsAngle3 = Shared.DlsAngle.Normal;
                            break;
                    }
                }
                else
                    dlsAngle3 = Shared.DlsAngle.UnknownDlsAngle;

                // Pressurization tags 1 to 3 map to Flush, LeakCheck and Pressurize, and any other
                // tag to Load. With no pressurization state, the result is Load with no hardware
                // present.
                FSharpOption<StateTypes.IPressurizationState> pressurizationState = StateTypes.getPressurizationState.Invoke(update.state);
                bool isHardwarePresent;
                Shared.PressureState pressureState2;
                if (pressurizationState != null)
                {
                    StateTypes.IPressurizationState pressurizationState1 = pressurizationState.Value;
                    switch (pressurizationState1.State.Tag)
                    {
                        case 1:
                            pressureState2 = Shared.PressureState.Flush;
                            break;
                        case 2:
                            pressureState2 = Shared.PressureState.LeakCheck;
                            break;
                        case 3:
                            pressureState2 = Shared.PressureState.Pressurize;
                            break;
                        default:
                            pressureState2 = Shared.PressureState.Load;
                            break;
                    }
                    isHardwarePresent = pressurizationState1.IsHardwarePresent;
                }
                else
                {
                    isHardwarePresent = false;
                    pressureState2 = Shared.PressureState.Load;
                }

                FSharpOption<StateTypes.IAutoInjectionState> autoInjectionState = StateTypes.getAutoInjectionState.Invoke(update.state);
                int autoInjectionCount = autoInjectionState != null ? autoInjectionState.Value.InjectionCount : 0;

                FSharpOption<StateTypes.IConfigurationState> configurationState = StateTypes.getConfigurationState.Invoke(update.state);
                // Absent configuration state gives an empty map, which leads to an empty daemon
                // configuration below.
                FSharpMap<DaemonTypes.DaemonType, DaemonTypes.DaemonConfig> configuration = configurationState != null ? configurationState.Value.Configuration : MapModule.Empty<DaemonTypes.DaemonType, DaemonTypes.DaemonConfig>();

                FSharpOption<StateTypes.IFwCommunicationError> communicationError = StateTypes.getFwCommunicationError.Invoke(update.state);
                // The firmware communication error goes on as an option. It is None when either
                // the state or its error is absent.
                FSharpOption<string> error = communicationError != null ? communicationError.Value.Error : null;

                FSharpOption<StateTypes.IStageState> stageState = StateTypes.getStageState.Invoke(update.state);
                Shared.WellCount wellCount1;
                Shared.WellPosition wellPosition1;
                Shared.WellPosition wellPosition2;
                bool stageMoving;
                if (stageState != null)
                {
                    StateTypes.IStageState stageState1 = stageState.Value;
                    wellCount1 = PlateCommon.translateWellCountToFrontEnd(stageState1.WellCount);
                    wellPosition1 = PlateCommon.translateWellPositionToFrontEnd(stageState1.WellPosition);
                    wellPosition2 = PlateCommon.translateWellPositionToFrontEnd(stageState1.CameraPosition);
                    stageMoving = stageState1.StageMoving;
                }
                else
                {
                    // Without stage state, the client gets a 96-well plate, well and camera both
                    // at position (0, 0), and a stopped stage.
                    wellCount1 = Shared.WellCount.W96;
                    wellPosition1 = Shared.WellPosition.NewAtPosition(new Shared.Position(0, 0));
                    wellPosition2 = Shared.WellPosition.NewAtPosition(new Shared.Position(0, 0));
                    stageMoving = false;
                }

                double integrationTime = Dispatcher.getStateValue<StateTypes.IState, StateTypes.ICorrelatorState, double>(StateTypes.getCorrelatorState, Dispatcher.CorrelatorIntegrationTime.Instance, 0.0, update.state);
                // Fiber counts as switchable when the optical fiber state says so or when any DLS
                // angle is known. It counts as external when the fiber state says so or the angle
                // is ExternalFiber. Example: angle Backscatter gives switchable true whatever the
                // fiber state, and external only if the fiber state reports it.
                bool fiberSwitchable = opticalFiberState3.IsSwitchable ? true : !dlsAngle3.Equals((object)Shared.DlsAngle.UnknownDlsAngle, LanguagePrimitives.GenericEqualityComparer);
                bool fiberExternal = opticalFiberState3.IsExternal ? true : dlsAngle3.Equals((object)Shared.DlsAngle.ExternalFiber, LanguagePrimitives.GenericEqualityComparer);
                // The daemon configuration is rebuilt from the configuration map on every update.
                // Daemons whose names Shared.Daemon.FromString rejects are dropped.
                FSharpMap<Shared.Daemon, agx<string, string>[]> daemonConfiguration = MapModule.OfSeq<Shared.Daemon, agx<string, string>[]>(SeqModule.Choose<Tuple<DaemonTypes.DaemonType, DaemonTypes.DaemonConfig>, Tuple<Shared.Daemon, agx<string, string>[]>>(Dispatcher.TranslateDaemonConfig.Instance, MapModule.ToSeq<DaemonTypes.DaemonType, DaemonTypes.DaemonConfig>(configuration)));

                // Arguments are positional. The literal empty string and
                // IPAddressValidationResponseMsg.Available are constants, not values read from the
                // update. The alarm-out flags come from IsSwitchable and IsLow on the switch
                // state.
                Shared.InstrumentState instrumentState = new Shared.InstrumentState(isStarting, hasFailedToStart, temperatureLocked, setPoint, minimum, maximum, lockRange, cuvetteId2, enabled1, attLevel, lowerTarget, lowerThreshold, upperTarget, upperThreshold, enabled2, power, integrationTime, powerButtonReleased, doorOpen, doorState2, ipAddress, subnetMask, dhcpEnabled, port, collectionEnabled, usbExportEnabled, fiberSwitchable, fiberExternal, alarmOutSwitchState3.IsSwitchable, alarmOutSwitchState3.IsLow, vaporSensitivity2, hasSwitchableDlsAngle, dlsAngle3, isHardwarePresent, pressureState2, autoInjectionCount, "", Shared.IPAddressValidationResponseMsg.Available, daemonConfiguration, error, wellCount1, wellPosition1, wellPosition2, stageMoving);
                // A released power button is logged on every update that reports it, as well as
                // being sent in the state.
                if (powerButtonReleased)
                    Dispatcher.log.Info("Power button was pressed");
                this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewInstrumentState(instrumentState)));
                // Control client reporting comes after the state message and is skipped when the
                // update carries no control state.
                FSharpOption<StateTypes.IControlState> controlState = StateTypes.getControlState.Invoke(update.state);
                if (controlState == null)
                    return null;
                Dispatcher.dispatchHighestControlClient(this.dispatch, controlState, null);
                return null;
            }
        }

        /// <summary>
        /// Pairs a client alarm with a 64-bit bitmask. startAlarms builds arrays of these per
        /// daemon type for AlarmsDispatcher.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class MappedAlarm : IEquatable<Dispatcher.MappedAlarm>, System.Collections.IStructuralEquatable, IComparable<Dispatcher.MappedAlarm>, IComparable, System.Collections.IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Shared.Alarm _alarm;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ulong _bitmask;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal Shared.Alarm alarm
            {
                get
                {
                    return this._alarm;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal ulong bitmask
            {
                get
                {
                    return this._bitmask;
                }
            }

            internal MappedAlarm(Shared.Alarm alarm, ulong bitmask)
            {
                this._alarm = alarm;
                this._bitmask = bitmask;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Dispatcher.MappedAlarm, string>>(new PrintfFormat<FSharpFunc<Dispatcher.MappedAlarm, string>, Unit, string, string, Dispatcher.MappedAlarm>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by alarm first, using the generic comparer, and by bitmask only when the
            /// alarms compare equal.
            /// </summary>
            public int CompareTo(Dispatcher.MappedAlarm obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this._alarm.CompareTo((object)obj._alarm, LanguagePrimitives.GenericComparer);
                        if (num != 0)
                            return num;
                        ulong num1 = this._bitmask;
                        ulong num2 = obj._bitmask;
                        // The two booleans subtract to -1, 0 or 1, which, unlike subtracting the
                        // ulongs, cannot overflow. Example: 5 against 9 gives 0 - 1 = -1.
                        return (num1 > num2 ? 1 : 0) - (num1 < num2 ? 1 : 0);
                    }

                    return 1;
                }

                return obj == null ? 0 : -1;
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((Dispatcher.MappedAlarm)obj);
            }

            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Dispatcher.MappedAlarm obj1 = (Dispatcher.MappedAlarm)obj;
                if (this != null)
                {
                    if (obj1 != null)
                    {
                        int num = this._alarm.CompareTo((object)obj1._alarm, comp);
                        if (num != 0)
                            return num;
                        ulong num1 = this._bitmask;
                        ulong num2 = obj1._bitmask;
                        return (num1 > num2 ? 1 : 0) - (num1 < num2 ? 1 : 0);
                    }

                    return 1;
                }

                return obj1 == null ? 0 : -1;
            }

            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    ulong num2 = this._bitmask;
                    // Folds the 64-bit mask to 32 bits by XOR of its low and high halves. So
                    // 0x0000000100000001 gives 1 XOR 1 = 0, the same as mask 0; Equals tells such
                    // pairs apart.
                    int num3 = (int)num2 ^ (int)(num2 >> 32);
                    int num1 = -1640531527 + (num << 6) + (num >> 2) + num3;
                    int generic = this._alarm.GetHashCode(comp);
                    int num4 = -1640531527 + (num1 << 6) + (num1 >> 2) + generic;
                    return num4;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    Dispatcher.MappedAlarm obj1 = obj as Dispatcher.MappedAlarm;
                    return obj1 != null && this._alarm.Equals((object)obj1._alarm, comp) && this._bitmask == obj1._bitmask;
                }

                return !(obj != null);
            }

            public bool Equals(Dispatcher.MappedAlarm obj)
            {
                if (this != null)
                {
                    return obj != null && this._alarm.Equals(obj._alarm) && this._bitmask == obj._bitmask;
                }

                return !(obj != null);
            }

            public sealed override bool Equals(object obj)
            {
                Dispatcher.MappedAlarm objB = obj as Dispatcher.MappedAlarm;
                return objB != null && this.Equals(objB);
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [CompilerGenerated]
        internal sealed partial class MappedAlarmsSequence : GeneratedSequenceBase<Tuple<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]>>
        {
            public InfoTypes.InstrumentType instType;
            public IEnumerable<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> alarms;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> @enum;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Tuple<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]> current;

            public MappedAlarmsSequence(InfoTypes.InstrumentType instType, IEnumerable<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> alarms, IEnumerator<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> @enum, int pc, Tuple<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]> current)
            {
                this.instType = instType;
                this.alarms = alarms;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Drives pc to 3. From any state other than 0, it first disposes the input enumerator,
            /// after setting pc to 3 so the loop cannot run twice. An exception raised during
            /// disposal is held and rethrown once the loop ends.
            /// </summary>
            public override void Close()
            {
                Exception exception1 = null;
                while (this.pc != 3)
                {
                    try
                    {
                        if (this.pc != 0)
                        {
                            this.pc = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>>>(this.@enum);
                        }
                        this.pc = 3;
                        this.current = null;
                    }
                    catch (Exception ex)
                    {
                        object obj = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                        exception1 = (Exception)obj;
                    }
                }
                if (exception1 != null)
                    throw exception1;
            }

            /// <summary>
            /// Close has work to do only while enumeration is under way, that is, when pc is
            /// neither 0 nor 3.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 3:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            public override Tuple<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]> LastGenerated
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each enumeration starts from a new instance at pc 0 with no enumerator, so two
            /// enumerations never share progress.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Tuple<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]>> GetFreshEnumerator()
            {
                return new Dispatcher.MappedAlarmsSequence(this.instType, this.alarms, null, 0, null);
            }
        }

        [Serializable]
        internal sealed partial class AlarmsDispatcher : OptimizedClosures.FSharpFunc<FSharpMap<DaemonTypes.DaemonType, Shared.Alarm[]>, Tuple<FSharpList<InfoTypes.RawAlarmUpdate>, Actor<FSharpList<InfoTypes.RawAlarmUpdate>>>, FSharpMap<DaemonTypes.DaemonType, Shared.Alarm[]>>
        {
            /// <summary>
            /// dispatch sends client messages. mappedAlarms is the per-daemon lookup built once in
            /// startAlarms.
            /// </summary>
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;
            public FSharpMap<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]> mappedAlarms;

            [DebuggerNonUserCode]
            internal AlarmsDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch, FSharpMap<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]> mappedAlarms)
            {
                this.dispatch = dispatch;
                this.mappedAlarms = mappedAlarms;
            }
        }

        /// <summary>
        /// The firmware communication status kept by the software-alarms actor. NoFwCommError
        /// remembers the last cleared error message, if any. HasFwCommError holds the active
        /// message and the ICancelable stored with it. Tag is 0 for NoFwCommError and 1 for
        /// HasFwCommError.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal abstract class FwCommunicationErrorInfo : IEquatable<Dispatcher.FwCommunicationErrorInfo>, System.Collections.IStructuralEquatable
        {
            [DebuggerNonUserCode]
            internal FwCommunicationErrorInfo()
            {
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static Dispatcher.FwCommunicationErrorInfo NewNoFwCommError(FSharpOption<string> _prevErrMsg)
            {
                return new Dispatcher.FwCommunicationErrorInfo.NoFwCommError(_prevErrMsg);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsNoFwCommError
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is Dispatcher.FwCommunicationErrorInfo.NoFwCommError;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static Dispatcher.FwCommunicationErrorInfo NewHasFwCommError(string _errMsg, ICancelable _clearTimer)
            {
                return new Dispatcher.FwCommunicationErrorInfo.HasFwCommError(_errMsg, _clearTimer);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsHasFwCommError
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is Dispatcher.FwCommunicationErrorInfo.HasFwCommError;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is Dispatcher.FwCommunicationErrorInfo.HasFwCommError ? 1 : 0;
                }
            }

            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Dispatcher.FwCommunicationErrorInfo, string>>(new PrintfFormat<FSharpFunc<Dispatcher.FwCommunicationErrorInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Dispatcher.FwCommunicationErrorInfo, string>>(new PrintfFormat<FSharpFunc<Dispatcher.FwCommunicationErrorInfo, string>, Unit, string, string, Dispatcher.FwCommunicationErrorInfo>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Seeds the hash with the case number, 0 or 1, so the case takes part in the hash
            /// before the case's fields are folded in.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (this is Dispatcher.FwCommunicationErrorInfo.NoFwCommError)
                    {
                        Dispatcher.FwCommunicationErrorInfo.NoFwCommError noFwCommError = (Dispatcher.FwCommunicationErrorInfo.NoFwCommError)this;
                        int num2 = 0;
                        int num3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, noFwCommError._prevErrMsg);
                        int num4 = -1640531527 + (num2 << 6) + (num2 >> 2) + num3;
                        return num4;
                    }
                    Dispatcher.FwCommunicationErrorInfo.HasFwCommError hasFwCommError = (Dispatcher.FwCommunicationErrorInfo.HasFwCommError)this;
                    int num5 = 1;
                    int num6 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ICancelable>(comp, hasFwCommError._clearTimer);
                    int num7 = -1640531527 + (num5 << 6) + (num5 >> 2) + num6;
                    string errMsg = hasFwCommError._errMsg;
                    int num9 = errMsg == null ? 0 : errMsg.GetHashCode();
                    int num10 = -1640531527 + (num7 << 6) + (num7 >> 2) + num9;
                    return num10;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    Dispatcher.FwCommunicationErrorInfo obj1 = obj as Dispatcher.FwCommunicationErrorInfo;
                    if (obj1 != null)
                    {
                        // Equality first requires both values to be the same case. HasFwCommError
                        // values are equal only when the messages match by string.Equals and the
                        // timers compare equal under the given comparer.
                        int num1 = this is Dispatcher.FwCommunicationErrorInfo.HasFwCommError ? 1 : 0;
                        int num2 = obj1 is Dispatcher.FwCommunicationErrorInfo.HasFwCommError ? 1 : 0;
                        if (num1 == num2)
                        {
                            if (this is Dispatcher.FwCommunicationErrorInfo.NoFwCommError)
                            {
                                Dispatcher.FwCommunicationErrorInfo.NoFwCommError noFwCommError1 = (Dispatcher.FwCommunicationErrorInfo.NoFwCommError)this;
                                Dispatcher.FwCommunicationErrorInfo.NoFwCommError noFwCommError2 = (Dispatcher.FwCommunicationErrorInfo.NoFwCommError)obj1;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, noFwCommError1._prevErrMsg, noFwCommError2._prevErrMsg);
                            }
                            Dispatcher.FwCommunicationErrorInfo.HasFwCommError hasFwCommError1 = (Dispatcher.FwCommunicationErrorInfo.HasFwCommError)this;
                            Dispatcher.FwCommunicationErrorInfo.HasFwCommError hasFwCommError2 = (Dispatcher.FwCommunicationErrorInfo.HasFwCommError)obj1;
                            return string.Equals(hasFwCommError1._errMsg, hasFwCommError2._errMsg) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ICancelable>(comp, hasFwCommError1._clearTimer, hasFwCommError2._clearTimer);
                        }

                        return false;
                    }

                    return false;
                }

                return !(obj != null);
            }

            public bool Equals(Dispatcher.FwCommunicationErrorInfo obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num1 = this is Dispatcher.FwCommunicationErrorInfo.HasFwCommError ? 1 : 0;
                        int num2 = obj is Dispatcher.FwCommunicationErrorInfo.HasFwCommError ? 1 : 0;
                        if (num1 == num2)
                        {
                            if (this is Dispatcher.FwCommunicationErrorInfo.NoFwCommError)
                            {
                                Dispatcher.FwCommunicationErrorInfo.NoFwCommError noFwCommError1 = (Dispatcher.FwCommunicationErrorInfo.NoFwCommError)this;
                                Dispatcher.FwCommunicationErrorInfo.NoFwCommError noFwCommError2 = (Dispatcher.FwCommunicationErrorInfo.NoFwCommError)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(noFwCommError1._prevErrMsg, noFwCommError2._prevErrMsg);
                            }
                            Dispatcher.FwCommunicationErrorInfo.HasFwCommError hasFwCommError1 = (Dispatcher.FwCommunicationErrorInfo.HasFwCommError)this;
                            Dispatcher.FwCommunicationErrorInfo.HasFwCommError hasFwCommError2 = (Dispatcher.FwCommunicationErrorInfo.HasFwCommError)obj;
                            return string.Equals(hasFwCommError1._errMsg, hasFwCommError2._errMsg) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ICancelable>(hasFwCommError1._clearTimer, hasFwCommError2._clearTimer);
                        }

                        return false;
                    }

                    return false;
                }

                return !(obj != null);
            }

            public sealed override bool Equals(object obj)
            {
                Dispatcher.FwCommunicationErrorInfo objB = obj as Dispatcher.FwCommunicationErrorInfo;
                return objB != null && this.Equals(objB);
            }

            /// <summary>
            /// Carries the previously active message after an error clears; None when no error has
            /// been seen.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Dispatcher.FwCommunicationErrorInfo.NoFwCommErrorDebugView))]
            internal class NoFwCommError : Dispatcher.FwCommunicationErrorInfo
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<string> _prevErrMsg;

                [DebuggerNonUserCode]
                internal NoFwCommError(FSharpOption<string> _prevErrMsg)
                {
                    this._prevErrMsg = _prevErrMsg;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                internal FSharpOption<string> prevErrMsg
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._prevErrMsg;
                    }
                }
            }

            /// <summary>
            /// Carries the active error text and the ICancelable that FwCommunicationHandler
            /// cancels when the error changes or clears.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Dispatcher.FwCommunicationErrorInfo.HasFwCommErrorDebugView))]
            internal class HasFwCommError : Dispatcher.FwCommunicationErrorInfo
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _errMsg;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ICancelable _clearTimer;

                [DebuggerNonUserCode]
                internal HasFwCommError(string _errMsg, ICancelable _clearTimer)
                {
                    this._errMsg = _errMsg;
                    this._clearTimer = _clearTimer;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal string errMsg
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._errMsg;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                internal ICancelable clearTimer
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._clearTimer;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy views that expose each case's fields by name.
            /// </summary>
            internal class NoFwCommErrorDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Dispatcher.FwCommunicationErrorInfo.NoFwCommError _obj;

                [DebuggerNonUserCode]
                public NoFwCommErrorDebugView(Dispatcher.FwCommunicationErrorInfo.NoFwCommError obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public FSharpOption<string> prevErrMsg
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._prevErrMsg;
                    }
                }
            }

            internal class HasFwCommErrorDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Dispatcher.FwCommunicationErrorInfo.HasFwCommError _obj;

                [DebuggerNonUserCode]
                public HasFwCommErrorDebugView(Dispatcher.FwCommunicationErrorInfo.HasFwCommError obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string errMsg
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._errMsg;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public ICancelable clearTimer
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._clearTimer;
                    }
                }
            }
        }

        /// <summary>
        /// The software-alarms actor's state: the active software alarms in the order they were
        /// added, plus the firmware communication status. Handlers build a new instance rather than
        /// changing this one.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class SoftwareAlarmsState : IEquatable<Dispatcher.SoftwareAlarmsState>, System.Collections.IStructuralEquatable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<Shared.Alarm> _softwareAlarms;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Dispatcher.FwCommunicationErrorInfo _lastFwCommErrorInfo;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpList<Shared.Alarm> softwareAlarms
            {
                get
                {
                    return this._softwareAlarms;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal Dispatcher.FwCommunicationErrorInfo lastFwCommErrorInfo
            {
                get
                {
                    return this._lastFwCommErrorInfo;
                }
            }

            internal SoftwareAlarmsState(FSharpList<Shared.Alarm> softwareAlarms, Dispatcher.FwCommunicationErrorInfo lastFwCommErrorInfo)
            {
                this._softwareAlarms = softwareAlarms;
                this._lastFwCommErrorInfo = lastFwCommErrorInfo;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Dispatcher.SoftwareAlarmsState, string>>(new PrintfFormat<FSharpFunc<Dispatcher.SoftwareAlarmsState, string>, Unit, string, string, Dispatcher.SoftwareAlarmsState>("%+A")).Invoke(this);
            }

            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num1 = 0;
                    int num2 = -1640531527 + (num1 << 6) + (num1 >> 2) + this._lastFwCommErrorInfo.GetHashCode(comp);
                    int num3 = -1640531527 + (num2 << 6) + (num2 >> 2) + this._softwareAlarms.GetHashCode(comp);
                    return num3;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    Dispatcher.SoftwareAlarmsState obj1 = obj as Dispatcher.SoftwareAlarmsState;
                    return obj1 != null && this._softwareAlarms.Equals((object)obj1._softwareAlarms, comp) && this._lastFwCommErrorInfo.Equals((object)obj1._lastFwCommErrorInfo, comp);
                }

                return !(obj != null);
            }

            /// <summary>
            /// Starts with no alarms and no previous firmware error.
            /// </summary>
            internal static Dispatcher.SoftwareAlarmsState Default
            {
                get
                {
                    return new Dispatcher.SoftwareAlarmsState(FSharpList<Shared.Alarm>.Empty, Dispatcher.FwCommunicationErrorInfo.NewNoFwCommError(null));
                }
            }

            public bool Equals(Dispatcher.SoftwareAlarmsState obj)
            {
                if (this != null)
                {
                    return obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Shared.Alarm>>(this._softwareAlarms, obj._softwareAlarms) && this._lastFwCommErrorInfo.Equals(obj._lastFwCommErrorInfo);
                }

                return !(obj != null);
            }

            public sealed override bool Equals(object obj)
            {
                Dispatcher.SoftwareAlarmsState objB = obj as Dispatcher.SoftwareAlarmsState;
                return objB != null && this.Equals(objB);
            }
        }

        /// <summary>
        /// Handles one message of the untyped software-alarms actor by its runtime type: export
        /// results, storage-space messages, firmware communication messages or workflow alarms.
        /// Each handled branch sends the updated alarm list to the client and returns a new loop
        /// with the next state.
        /// </summary>
        [Serializable]
        internal sealed class SoftwareAlarmsReceive : FSharpFunc<object, Effect<object>>
        {
            public pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps;
            public Actor<object> ctx;
            public Dispatcher.SoftwareAlarmsState state;

            [DebuggerNonUserCode]
            internal SoftwareAlarmsReceive(pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps, Actor<object> ctx, Dispatcher.SoftwareAlarmsState state)
            {
                this.ps = ps;
                this.ctx = ctx;
                this.state = state;
            }

            public override Effect<object> Invoke(object message)
            {
                if (message is ExportResult)
                {
                    ExportResult exportResult = (ExportResult)message;
                    FSharpList<Shared.Alarm> alarms;
                    Shared.NetworkExportStatus networkExportStatus;
                    // Tags 1, 2, 3 and 9, and any tag not listed (including 0), append a Network
                    // Export Failed alarm carrying the matching directory error and report the
                    // matching status. The new alarm is appended after the existing ones, and no
                    // earlier one is removed first.
                    switch (exportResult.Tag)
                    {
                        case 1:
                            alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(Alarms.networkExportFailed(Shared.DirectoryError.FileNotFound), FSharpList<Shared.Alarm>.Empty));
                            networkExportStatus = Shared.NetworkExportStatus.FileNotFound;
                            break;
                        case 2:
                            alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(Alarms.networkExportFailed(Shared.DirectoryError.UnauthorizedAccess), FSharpList<Shared.Alarm>.Empty));
                            networkExportStatus = Shared.NetworkExportStatus.UnauthorizedAccess;
                            break;
                        case 3:
                            alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(Alarms.networkExportFailed(Shared.DirectoryError.InvalidCredentials), FSharpList<Shared.Alarm>.Empty));
                            networkExportStatus = Shared.NetworkExportStatus.InvalidCredentials;
                            break;
                        // Tags 4, 7 and 8 leave the alarms unchanged and report status Unknown.
                        case 4:
                        case 7:
                        case 8:
                            alarms = this.state._softwareAlarms;
                            networkExportStatus = Shared.NetworkExportStatus.Unknown;
                            break;
                        // Tag 5 is the success path: it removes alarms named Network Export Failed
                        // and reports Success. Tag 6 keeps the alarms and reports Valid.
                        case 5:
                            alarms = Alarms.removeAlarm("Network Export Failed", this.state._softwareAlarms);
                            networkExportStatus = Shared.NetworkExportStatus.Success;
                            break;
                        case 6:
                            alarms = this.state._softwareAlarms;
                            networkExportStatus = Shared.NetworkExportStatus.Valid;
                            break;
                        case 9:
                            alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(Alarms.networkExportFailed(Shared.DirectoryError.UnknownError), FSharpList<Shared.Alarm>.Empty));
                            networkExportStatus = Shared.NetworkExportStatus.Unknown;
                            break;
                        default:
                            alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(Alarms.networkExportFailed(Shared.DirectoryError.DirectoryNotFound), FSharpList<Shared.Alarm>.Empty));
                            networkExportStatus = Shared.NetworkExportStatus.DirectoryNotFound;
                            break;
                    }
                    // The alarm list is sent before the export status, and both are sent even when
                    // the list did not change.
                    Shared.ClientMsg client1 = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewSoftwareAlarmState(alarms));
                    this.ps.dispatch.Invoke(client1);
                    Shared.ClientMsg client2 = Shared.ClientMsg.NewExportStoreResponse(Shared.ExportStoreResponseMsg.NewNetworkExportStatus(networkExportStatus));
                    this.ps.dispatch.Invoke(client2);
                    return Dispatcher.softwareAlarmsLoop(this.ps, this.ctx, new Dispatcher.SoftwareAlarmsState(alarms, this.state._lastFwCommErrorInfo));
                }
                if (message is StorageSpaceMsg)
                {
                    StorageSpaceMsg storageSpaceMsg = (StorageSpaceMsg)message;
                    FSharpList<Shared.Alarm> alarms;
                    // AlmostFull appends an alarm built from the two values it carries, and Full
                    // appends the full-disk alarm. Any other storage message clears both disk
                    // alarms by name.
                    if (storageSpaceMsg is StorageSpaceMsg.AlmostFull)
                    {
                        var space = ((StorageSpaceMsg.AlmostFull)storageSpaceMsg).Item;
                        alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(Alarms.diskSpaceAlmostFull(space.Item1, space.Item2), FSharpList<Shared.Alarm>.Empty));
                    }
                    else if (storageSpaceMsg.IsFull)
                        alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(Alarms.diskSpaceFull, FSharpList<Shared.Alarm>.Empty));
                    else
                        alarms = Alarms.removeAlarm("Disk Space Full", Alarms.removeAlarm("Disk Space Almost Full", this.state._softwareAlarms));
                    Shared.ClientMsg client3 = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewSoftwareAlarmState(alarms));
                    this.ps.dispatch.Invoke(client3);
                    return Dispatcher.softwareAlarmsLoop(this.ps, this.ctx, new Dispatcher.SoftwareAlarmsState(alarms, this.state._lastFwCommErrorInfo));
                }
                // Firmware communication messages go to FwCommunicationHandler, which returns the
                // next loop itself.
                if (message is FwCommunicationMonitorMsg)
                {
                    FwCommunicationMonitorMsg fwCommMsg = (FwCommunicationMonitorMsg)message;
                    return Dispatcher.handleFwCommunication(this.ps, this.ctx, this.state).Invoke(fwCommMsg);
                }
                // A workflow alarm is shown only briefly. The list with the stage-moved alarm
                // appended is sent, and the unchanged previous list follows straight after. The
                // state keeps the previous list, so this alarm never enters SoftwareAlarmsState.
                if (message is WorkflowAlarm)
                {
                    WorkflowAlarm workflowAlarm = (WorkflowAlarm)message;
                    Shared.Alarm alarm = Alarms.WorkflowAlarms.stageMovedDuringCollection(workflowAlarm.Item);
                    FSharpList<Shared.Alarm> alarms = Operators.op_Append<Shared.Alarm>(this.state._softwareAlarms, FSharpList<Shared.Alarm>.Cons(alarm, FSharpList<Shared.Alarm>.Empty));
                    Shared.ClientMsg client4 = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewSoftwareAlarmState(alarms));
                    this.ps.dispatch.Invoke(client4);
                    Shared.ClientMsg client5 = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewSoftwareAlarmState(this.state._softwareAlarms));
                    this.ps.dispatch.Invoke(client5);
                    return Dispatcher.softwareAlarmsLoop(this.ps, this.ctx, this.state);
                }
                // Any other message type returns ActorEffect.Ignore instead of a new loop.
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Updates the firmware communication alarm from a monitor message. An error raises or
        /// replaces the alarm and stores HasFwCommError with a new ICancelable from Dispatcher.axk.
        /// NoError cancels any stored timer, removes the alarm and remembers the message. Trace: E1
        /// raises E1; NoError clears it and keeps E1; E1 again leaves the state unchanged and
        /// raises nothing; E2 raises E2.
        /// </summary>
        [Serializable]
        internal sealed class FwCommunicationHandler : FSharpFunc<FwCommunicationMonitorMsg, Effect<object>>
        {
            public pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps;
            public Actor<object> ctx;
            public Dispatcher.SoftwareAlarmsState state;

            [DebuggerNonUserCode]
            internal FwCommunicationHandler(pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps, Actor<object> ctx, Dispatcher.SoftwareAlarmsState state)
            {
                this.ps = ps;
                this.ctx = ctx;
                this.state = state;
            }

            public override Effect<object> Invoke(FwCommunicationMonitorMsg fwCommMsg)
            {
                Dispatcher.SoftwareAlarmsState newState;
                if (!fwCommMsg.IsNoError)
                {
                    string error = ((FwCommunicationMonitorMsg.HasError)fwCommMsg).error;
                    // An error while another is active always cancels the old timer and stores a
                    // new one. The alarm list changes only when the message text differs.
                    if (this.state._lastFwCommErrorInfo is Dispatcher.FwCommunicationErrorInfo.HasFwCommError)
                    {
                        Dispatcher.FwCommunicationErrorInfo.HasFwCommError hasFwCommError = (Dispatcher.FwCommunicationErrorInfo.HasFwCommError)this.state._lastFwCommErrorInfo;
                        FSharpList<Shared.Alarm> source = string.Equals(hasFwCommError._errMsg, error) ? this.state._softwareAlarms : Dispatcher.addFwCommunicationErrorAlarm(this.ps, this.state, error);
                        hasFwCommError._clearTimer.Cancel();
                        newState = new Dispatcher.SoftwareAlarmsState(source, Dispatcher.FwCommunicationErrorInfo.NewHasFwCommError(error, Dispatcher.axk(this.ctx, null)));
                    }
                    else
                    {
                        // From the no-error state, an error equal to the last cleared message is
                        // ignored: the state is returned unchanged and no timer is started. Any
                        // other message, or a first error, raises the alarm.
                        FSharpOption<string> _prevErrMsg = ((Dispatcher.FwCommunicationErrorInfo.NoFwCommError)this.state._lastFwCommErrorInfo)._prevErrMsg;
                        if (_prevErrMsg != null && string.Equals(_prevErrMsg.Value, error))
                            newState = this.state;
                        else
                            newState = new Dispatcher.SoftwareAlarmsState(Dispatcher.addFwCommunicationErrorAlarm(this.ps, this.state, error), Dispatcher.FwCommunicationErrorInfo.NewHasFwCommError(error, Dispatcher.axk(this.ctx, null)));
                    }
                }
                else
                {
                    // previousError takes the message that was active. When no error was active,
                    // it keeps the older remembered message, so a repeated NoError does not forget
                    // it.
                    FSharpOption<string> previousError;
                    if (this.state._lastFwCommErrorInfo is Dispatcher.FwCommunicationErrorInfo.HasFwCommError)
                    {
                        Dispatcher.FwCommunicationErrorInfo.HasFwCommError hasFwCommError = (Dispatcher.FwCommunicationErrorInfo.HasFwCommError)this.state._lastFwCommErrorInfo;
                        hasFwCommError._clearTimer.Cancel();
                        previousError = FSharpOption<string>.Some(hasFwCommError._errMsg);
                    }
                    else
                        previousError = ((Dispatcher.FwCommunicationErrorInfo.NoFwCommError)this.state._lastFwCommErrorInfo)._prevErrMsg;
                    // The alarm to remove is identified by the btn of Alarms.fwCommunicationError
                    // built with an empty message. The resulting list is sent even when no such
                    // alarm was present.
                    FSharpList<Shared.Alarm> source = Alarms.removeAlarm(Alarms.fwCommunicationError("").btn, this.state._softwareAlarms);
                    Shared.ClientMsg client = Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewSoftwareAlarmState(source));
                    this.ps.dispatch.Invoke(client);
                    newState = new Dispatcher.SoftwareAlarmsState(source, Dispatcher.FwCommunicationErrorInfo.NewNoFwCommError(previousError));
                }
                return Dispatcher.softwareAlarmsLoop(this.ps, this.ctx, newState);
            }
        }

        /// <summary>
        /// The software-alarms actor body: given the context, it starts the loop from
        /// SoftwareAlarmsState.Default.
        /// </summary>
        [Serializable]
        internal sealed class SoftwareAlarmsStart : FSharpFunc<Actor<object>, Effect<object>>
        {
            public pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps;

            [DebuggerNonUserCode]
            internal SoftwareAlarmsStart(pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps)
            {
                this.ps = ps;
            }

            public override Effect<object> Invoke(Actor<object> ctx)
            {
                return Dispatcher.softwareAlarmsLoop(this.ps, ctx, Dispatcher.SoftwareAlarmsState.Default);
            }
        }

        /// <summary>
        /// Maps connection state to three client states. Connected gives Connected,
        /// ConnectionTimeout gives FailedToConnect, and every other not-connected case gives
        /// Connecting.
        /// </summary>
        [Serializable]
        internal sealed class InstConnDispatcher : FSharpFunc<InfoTypes.ConnectionState, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal InstConnDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(InfoTypes.ConnectionState state)
            {
                InfoTypes.ConnectionState connectionState = state;
                if (!connectionState.IsConnected)
                {
                    if (connectionState.IsConnectionTimeout)
                        return this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewConnectingState(Shared.ConnectingState.FailedToConnect)));
                    return this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewConnectingState(Shared.ConnectingState.Connecting)));
                }
                return this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewConnectingState(Shared.ConnectingState.Connected)));
            }
        }

        /// <summary>
        /// Forwards only the error's _details text, as a CatastrophicError client message.
        /// </summary>
        [Serializable]
        internal sealed class ErrorReporterDispatcher : FSharpFunc<CatastrophicError.Error, Unit>
        {
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ErrorReporterDispatcher(FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(CatastrophicError.Error error)
            {
                string details = error._details;
                return this.dispatch.Invoke(Shared.ClientMsg.NewCatastrophicError(details));
            }
        }
    }
}
