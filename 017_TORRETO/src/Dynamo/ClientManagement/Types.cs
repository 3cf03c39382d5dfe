/*
 * Defines the messages and configuration passed between client-management actors, built on Akka
 * actor references and F# function values. SelectInstrument carries an instrument IP string and
 * compares and orders on that string alone, while Instrument wraps a selected instrument with
 * structural equality. Parameters bundles a session id, server endpoint, actor references for
 * calculation, detection, polling, storage and data management, and six workflow-start functions.
 * Make fills any starter the caller leaves out with one of the static default fields, each of
 * which forwards to a workflow's start. NewDispatch pairs a client id with a dispatch function,
 * and WorkflowMsg models three cases: Cancel, NewWorkflowDispatch and Stop.
 */
using System;
using System.Collections;
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Collection;
using CalculationTypes = TORRETO.DynamoCore.Calculation.CalculationTypes;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using ManagementTypes = TORRETO.Dynamo.Management.Types;
using PollingActor = TORRETO.Dynamo.Management.Polling.PollingActor;
using ItemStorageActor = TORRETO.Dynamo.Management.Database.ItemStorageActor;
using DataManagementActor = TORRETO.Dynamo.Management.DataManagement.DataManagementActor;
using FwCommunicationMonitor = TORRETO.Dynamo.Management.ConnectionMonitor.FwCommunicationMonitor;
using Cuvettes = TORRETO.DynamoCore.Common.Cuvettes;
using Solvents = TORRETO.DynamoCore.Common.Solvents;
using Presets = TORRETO.DynamoCore.Common.Presets;
using CommonLeakCheck = TORRETO.DynamoCore.Common.LeakCheck;
using CommonColorStore = TORRETO.DynamoCore.Common.ColorStore;
using Shared = TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Container for the nested message types, the Parameters record and the default workflow
    /// starters; the two private helpers give every type here the same text format.
    /// </summary>
    public static class Types
    {
        /// <summary>
        /// Strings come out quoted so an empty or spaced value stays visible in logs, for example
        /// "abc" becomes "\"abc\"" and a null reference becomes the bare word null; any other value
        /// uses its own ToString.
        /// </summary>
        private static string FormatValue(object value) => value switch
        {
            null => "null",
            string s => $"\"{s}\"",
            _ => value.ToString()
        };

        /// <summary>
        /// Fields are joined as "Name = value" with a newline plus two spaces between them, so
        /// ("a", 1), ("b", "x") yields "{ a = 1", a line break, then "  b = \"x\" }"; with no
        /// fields the result is "{  }".
        /// </summary>
        private static string FormatRecord(params (string Name, object Value)[] fields) =>
            "{ " + string.Join("\n  ", Array.ConvertAll(fields, f => $"{f.Name} = {FormatValue(f.Value)}")) + " }";

        /// <summary>
        /// Single-case message that names an instrument by its IP text; equality, hashing and
        /// ordering all look only at ip, so two instances with the same string are interchangeable.
        /// </summary>
        [Serializable]
        public sealed class SelectInstrument : IEquatable<SelectInstrument>, IStructuralEquatable, IComparable<SelectInstrument>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal so code outside this assembly creates instances through NewSelect.
            /// </summary>
            internal SelectInstrument(string _ip)
            {
                this.ip = _ip;
            }

            public string ip { get; }

            /// <summary>
            /// Always 0 because the type has exactly one case.
            /// </summary>
            public int Tag => 0;

            public static SelectInstrument NewSelect(string _ip) => new SelectInstrument(_ip);

            /// <summary>
            /// Renders as Select followed by the quoted ip, for example Select "abc".
            /// </summary>
            public override string ToString() => $"Select {FormatValue(ip)}";

            /// <summary>
            /// A null argument sorts before this instance, giving 1. Otherwise the strings are
            /// compared by UTF-16 code units, not by culture, and string.CompareOrdinal places a
            /// null ip before any non-null one.
            /// </summary>
            public int CompareTo(SelectInstrument obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                return string.CompareOrdinal(ip, obj.ip);
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is some other type; a null obj casts
            /// to null and so returns 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((SelectInstrument)obj);

            /// <summary>
            /// The supplied comparer is ignored, so ordering is always ordinal on ip.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((SelectInstrument)obj);

            /// <summary>
            /// The comparer argument is not consulted; the result is the string hash of ip plus a
            /// fixed offset, and a null ip hashes to the offset alone.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = ip == null ? 0 : ip.GetHashCode();
                return -1640531527 + hash;
            }

            /// <summary>
            /// Routes through the comparer overload, which ignores the comparer, so both hash paths
            /// agree.
            /// </summary>
            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Like the hash, this ignores comp and uses ordinal string equality; two instances
            /// whose ip is null are equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as SelectInstrument;
                return other != null && string.Equals(ip, other.ip);
            }

            public bool Equals(SelectInstrument obj) => obj != null && string.Equals(ip, obj.ip);

            /// <summary>
            /// Returns false for null or any non-SelectInstrument object, otherwise defers to the
            /// typed overload so every Equals path uses the same ip test.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as SelectInstrument;
                return other != null && Equals(other);
            }
        }

        /// <summary>
        /// Default starter used by Parameters.Make when no cuvette-calibration starter is given.
        /// FuncConvert.FromFunc turns the three-argument delegate into a curried F# function, so
        /// callers can apply parent, parameters and receiver one at a time; the result is whatever
        /// IActorRef&lt;Workflow.Cancel&gt; the workflow's start call returns.
        /// </summary>
        internal static readonly FSharpFunc<IActorRefFactory, FSharpFunc<CuvetteCalibrationTypes.CalibrationParameters, FSharpFunc<IActorRef<CuvetteCalibrationTypes.CalibrationMsg>, IActorRef<Workflow.Cancel>>>> defaultStartCuvetteCalibration =
            FuncConvert.FromFunc<IActorRefFactory, CuvetteCalibrationTypes.CalibrationParameters, IActorRef<CuvetteCalibrationTypes.CalibrationMsg>, IActorRef<Workflow.Cancel>>(
                (parent, parameters, recv) => CuvetteCalibrationWorkflow.start(parent, parameters, recv));

        /// <summary>
        /// Same curried shape as the calibration default, forwarding to the DLS measurement
        /// workflow's start.
        /// </summary>
        internal static readonly FSharpFunc<IActorRefFactory, FSharpFunc<MeasurementTypes.MeasurementParameters, FSharpFunc<IActorRef<MeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>> defaultStartDlsMeasurement =
            FuncConvert.FromFunc<IActorRefFactory, MeasurementTypes.MeasurementParameters, IActorRef<MeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>(
                (parent, parameters, recv) => MeasurementWorkflow.start(parent, parameters, recv));

        /// <summary>
        /// Curried default that forwards to the plate measurement workflow's start.
        /// </summary>
        internal static readonly FSharpFunc<IActorRefFactory, FSharpFunc<PlateMeasurementTypes.PlateMeasurementParameters, FSharpFunc<IActorRef<PlateMeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>> defaultStartPlateMeasurement =
            FuncConvert.FromFunc<IActorRefFactory, PlateMeasurementTypes.PlateMeasurementParameters, IActorRef<PlateMeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>(
                (parent, parameters, recv) => PlateMeasurementWorkflow.start(parent, parameters, recv));

        /// <summary>
        /// Curried default that forwards to the leak-check workflow's start.
        /// </summary>
        internal static readonly FSharpFunc<IActorRefFactory, FSharpFunc<LeakCheckTypes.LeakCheckParameters, FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>, IActorRef<Workflow.Cancel>>>> defaultStartLeakCheck =
            FuncConvert.FromFunc<IActorRefFactory, LeakCheckTypes.LeakCheckParameters, IActorRef<LeakCheckTypes.LeakCheckMsg>, IActorRef<Workflow.Cancel>>(
                (parent, parameters, recv) => LeakCheckWorkflow.start(parent, parameters, recv));

        /// <summary>
        /// Curried default that forwards to the conductivity workflow's start.
        /// </summary>
        internal static readonly FSharpFunc<IActorRefFactory, FSharpFunc<ConductivityTypes.ConductivityParameters, FSharpFunc<IActorRef<ConductivityTypes.ConductivityMsg>, IActorRef<Workflow.Cancel>>>> defaultStartConductivity =
            FuncConvert.FromFunc<IActorRefFactory, ConductivityTypes.ConductivityParameters, IActorRef<ConductivityTypes.ConductivityMsg>, IActorRef<Workflow.Cancel>>(
                (parent, parameters, recv) => ConductivityWorkflow.start(parent, parameters, recv));

        /// <summary>
        /// Curried default that forwards to the quick plate measurement workflow's start.
        /// </summary>
        internal static readonly FSharpFunc<IActorRefFactory, FSharpFunc<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, FSharpFunc<IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>, IActorRef<Workflow.Cancel>>>> defaultStartPlateQuickMeasurement =
            FuncConvert.FromFunc<IActorRefFactory, PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>, IActorRef<Workflow.Cancel>>(
                (parent, parameters, recv) => PlateQuickMeasurementWorkflow.start(parent, parameters, recv));

        /// <summary>
        /// Immutable bundle of everything a client-management actor needs: all properties are
        /// get-only and set once in the constructor. The six start functions share one shape,
        /// taking an actor factory, the workflow's parameters and a receiver for its messages, and
        /// returning a reference that accepts Workflow.Cancel.
        /// </summary>
        [Serializable]
        public sealed class Parameters
        {
            public string sessionGuid { get; }
            public string serverIp { get; }
            public int port { get; }
            public IActorRef<CalculationTypes.CalculationMsg> calculation { get; }
            public IActorRef<PubSub.Subscribe<ManagementTypes.InstrumentMsg>> instrumentDetectSub { get; }
            public IActorRef<SelectInstrument> instrumentSelect { get; }
            public IActorRef<PubSub.Subscribe<PollingActor.PollingMsg>> polling { get; }
            public ItemStorageActor.DatabaseActors<Cuvettes.Cuvette> cuvette { get; }
            public ItemStorageActor.DatabaseActors<Solvents.Solvent> solvent { get; }
            public ItemStorageActor.DatabaseActors<Presets.DynamoPreset> preset { get; }
            public ItemStorageActor.DatabaseActors<CommonLeakCheck.LeakCheckResult> leakCheck { get; }
            public ItemStorageActor.DatabaseActors<CommonColorStore.ColorScheme> cStore { get; }
            public FSharpFunc<IActorRefFactory, FSharpFunc<CuvetteCalibrationTypes.CalibrationParameters, FSharpFunc<IActorRef<CuvetteCalibrationTypes.CalibrationMsg>, IActorRef<Workflow.Cancel>>>> startCuvetteCalibration { get; }
            public FSharpFunc<IActorRefFactory, FSharpFunc<MeasurementTypes.MeasurementParameters, FSharpFunc<IActorRef<MeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>> startDlsMeasurement { get; }
            public FSharpFunc<IActorRefFactory, FSharpFunc<PlateMeasurementTypes.PlateMeasurementParameters, FSharpFunc<IActorRef<PlateMeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>> startPlateMeasurement { get; }
            public FSharpFunc<IActorRefFactory, FSharpFunc<LeakCheckTypes.LeakCheckParameters, FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>, IActorRef<Workflow.Cancel>>>> startLeakCheck { get; }
            public FSharpFunc<IActorRefFactory, FSharpFunc<ConductivityTypes.ConductivityParameters, FSharpFunc<IActorRef<ConductivityTypes.ConductivityMsg>, IActorRef<Workflow.Cancel>>>> startConductivity { get; }
            public FSharpFunc<IActorRefFactory, FSharpFunc<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, FSharpFunc<IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>, IActorRef<Workflow.Cancel>>>> startPlateQuickMeasurement { get; }
            public DataManagementActor.DataManagementActors dataManagement { get; }
            public CatastrophicError.Reporter errorReporter { get; }
            public IActorRef<PubSub.Subscribe<FwCommunicationMonitor.FwCommunicationMonitorMsg>> fwCommunicationSub { get; }

            /// <summary>
            /// Stores every argument exactly as given with no null checks; unlike Make, all six
            /// starters are required here.
            /// </summary>
            public Parameters(
                string sessionGuid,
                string serverIp,
                int port,
                IActorRef<CalculationTypes.CalculationMsg> calculation,
                IActorRef<PubSub.Subscribe<ManagementTypes.InstrumentMsg>> instrumentDetectSub,
                IActorRef<SelectInstrument> instrumentSelect,
                IActorRef<PubSub.Subscribe<PollingActor.PollingMsg>> polling,
                ItemStorageActor.DatabaseActors<Cuvettes.Cuvette> cuvette,
                ItemStorageActor.DatabaseActors<Solvents.Solvent> solvent,
                ItemStorageActor.DatabaseActors<Presets.DynamoPreset> preset,
                ItemStorageActor.DatabaseActors<CommonLeakCheck.LeakCheckResult> leakCheck,
                ItemStorageActor.DatabaseActors<CommonColorStore.ColorScheme> cStore,
                FSharpFunc<IActorRefFactory, FSharpFunc<CuvetteCalibrationTypes.CalibrationParameters, FSharpFunc<IActorRef<CuvetteCalibrationTypes.CalibrationMsg>, IActorRef<Workflow.Cancel>>>> startCuvetteCalibration,
                FSharpFunc<IActorRefFactory, FSharpFunc<MeasurementTypes.MeasurementParameters, FSharpFunc<IActorRef<MeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>> startDlsMeasurement,
                FSharpFunc<IActorRefFactory, FSharpFunc<PlateMeasurementTypes.PlateMeasurementParameters, FSharpFunc<IActorRef<PlateMeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>> startPlateMeasurement,
                FSharpFunc<IActorRefFactory, FSharpFunc<LeakCheckTypes.LeakCheckParameters, FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>, IActorRef<Workflow.Cancel>>>> startLeakCheck,
                FSharpFunc<IActorRefFactory, FSharpFunc<ConductivityTypes.ConductivityParameters, FSharpFunc<IActorRef<ConductivityTypes.ConductivityMsg>, IActorRef<Workflow.Cancel>>>> startConductivity,
                FSharpFunc<IActorRefFactory, FSharpFunc<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, FSharpFunc<IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>, IActorRef<Workflow.Cancel>>>> startPlateQuickMeasurement,
                DataManagementActor.DataManagementActors dataManagement,
                CatastrophicError.Reporter errorReporter,
                IActorRef<PubSub.Subscribe<FwCommunicationMonitor.FwCommunicationMonitorMsg>> fwCommunicationSub
                )
            {
                this.sessionGuid = sessionGuid;
                this.serverIp = serverIp;
                this.port = port;
                this.calculation = calculation;
                this.instrumentDetectSub = instrumentDetectSub;
                this.instrumentSelect = instrumentSelect;
                this.polling = polling;
                this.cuvette = cuvette;
                this.solvent = solvent;
                this.preset = preset;
                this.leakCheck = leakCheck;
                this.cStore = cStore;
                this.startCuvetteCalibration = startCuvetteCalibration;
                this.startDlsMeasurement = startDlsMeasurement;
                this.startPlateMeasurement = startPlateMeasurement;
                this.startLeakCheck = startLeakCheck;
                this.startConductivity = startConductivity;
                this.startPlateQuickMeasurement = startPlateQuickMeasurement;
                this.dataManagement = dataManagement;
                this.errorReporter = errorReporter;
                this.fwCommunicationSub = fwCommunicationSub;
            }

            /// <summary>
            /// Actor references, database bundles and F# functions are printed through their own
            /// ToString, so the output shows their text form rather than their contents; only
            /// sessionGuid and serverIp appear quoted.
            /// </summary>
            public override string ToString() => FormatRecord(
                ("sessionGuid", sessionGuid),
                ("serverIp", serverIp),
                ("port", port),
                ("calculation", calculation),
                ("instrumentDetectSub", instrumentDetectSub),
                ("instrumentSelect", instrumentSelect),
                ("polling", polling),
                ("cuvette", cuvette),
                ("solvent", solvent),
                ("preset", preset),
                ("leakCheck", leakCheck),
                ("cStore", cStore),
                ("startCuvetteCalibration", startCuvetteCalibration),
                ("startDlsMeasurement", startDlsMeasurement),
                ("startPlateMeasurement", startPlateMeasurement),
                ("startLeakCheck", startLeakCheck),
                ("startConductivity", startConductivity),
                ("startPlateQuickMeasurement", startPlateQuickMeasurement),
                ("dataManagement", dataManagement),
                ("errorReporter", errorReporter),
                ("fwCommunicationSub", fwCommunicationSub));

            /// <summary>
            /// Preferred way to build Parameters: the six starters move to the end as optional F#
            /// arguments. Operators.DefaultArg takes the value inside Some and uses the matching
            /// default field for None, which is the null passed when the argument is omitted, so a
            /// test can replace only the starter it needs and keep the real ones for the rest.
            /// </summary>
            public static Types.Parameters Make(
                string sessionGuid,
                string serverIp,
                int port,
                IActorRef<CalculationTypes.CalculationMsg> calculation,
                IActorRef<PubSub.Subscribe<ManagementTypes.InstrumentMsg>> instrumentDetectSub,
                IActorRef<SelectInstrument> instrumentSelect,
                IActorRef<PubSub.Subscribe<PollingActor.PollingMsg>> polling,
                ItemStorageActor.DatabaseActors<Cuvettes.Cuvette> cuvette,
                ItemStorageActor.DatabaseActors<Solvents.Solvent> solvent,
                ItemStorageActor.DatabaseActors<Presets.DynamoPreset> preset,
                ItemStorageActor.DatabaseActors<CommonLeakCheck.LeakCheckResult> leakCheck,
                ItemStorageActor.DatabaseActors<CommonColorStore.ColorScheme> cStore,
                DataManagementActor.DataManagementActors dataManagement,
                CatastrophicError.Reporter errorReporter,
                IActorRef<PubSub.Subscribe<FwCommunicationMonitor.FwCommunicationMonitorMsg>> fwCommunicationSub,
                [OptionalArgument] FSharpOption<FSharpFunc<IActorRefFactory, FSharpFunc<CuvetteCalibrationTypes.CalibrationParameters, FSharpFunc<IActorRef<CuvetteCalibrationTypes.CalibrationMsg>, IActorRef<Workflow.Cancel>>>>> startCuvetteCalibration = null,
                [OptionalArgument] FSharpOption<FSharpFunc<IActorRefFactory, FSharpFunc<MeasurementTypes.MeasurementParameters, FSharpFunc<IActorRef<MeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>>> startDlsMeasurement = null,
                [OptionalArgument] FSharpOption<FSharpFunc<IActorRefFactory, FSharpFunc<PlateMeasurementTypes.PlateMeasurementParameters, FSharpFunc<IActorRef<PlateMeasurementTypes.CollectionMsg>, IActorRef<Workflow.Cancel>>>>> startPlateMeasurement = null,
                [OptionalArgument] FSharpOption<FSharpFunc<IActorRefFactory, FSharpFunc<LeakCheckTypes.LeakCheckParameters, FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>, IActorRef<Workflow.Cancel>>>>> startLeakCheck = null,
                [OptionalArgument] FSharpOption<FSharpFunc<IActorRefFactory, FSharpFunc<ConductivityTypes.ConductivityParameters, FSharpFunc<IActorRef<ConductivityTypes.ConductivityMsg>, IActorRef<Workflow.Cancel>>>>> startConductivity = null,
                [OptionalArgument] FSharpOption<FSharpFunc<IActorRefFactory, FSharpFunc<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, FSharpFunc<IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>, IActorRef<Workflow.Cancel>>>>> startPlateQuickMeasurement = null
            )

                => new Parameters(sessionGuid, serverIp, port, calculation, instrumentDetectSub, instrumentSelect, polling, cuvette, solvent, preset, leakCheck, cStore,
                    Operators.DefaultArg(startCuvetteCalibration, defaultStartCuvetteCalibration),
                    Operators.DefaultArg(startDlsMeasurement, defaultStartDlsMeasurement),
                    Operators.DefaultArg(startPlateMeasurement, defaultStartPlateMeasurement),
                    Operators.DefaultArg(startLeakCheck, defaultStartLeakCheck),
                    Operators.DefaultArg(startConductivity, defaultStartConductivity),
                    Operators.DefaultArg(startPlateQuickMeasurement, defaultStartPlateQuickMeasurement),
                    dataManagement, errorReporter, fwCommunicationSub);
        }

        /// <summary>
        /// Wrapper around one selected instrument; equality and hashing defer to the
        /// SelectedInstrument value, and selected is expected to be non-null since both call
        /// methods on it.
        /// </summary>
        [Serializable]
        public sealed class Instrument : IEquatable<Instrument>, IStructuralEquatable
        {
            public Instrument(ManagementTypes.SelectedInstrument selected)
            {
                this.selected = selected;
            }

            public ManagementTypes.SelectedInstrument selected { get; }

            public override string ToString() => FormatRecord(("selected", selected));

            /// <summary>
            /// Adds the fixed offset to the structural hash of selected, passing the caller's
            /// comparer through so structural and ordinary hashing stay consistent.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => -1640531527 + selected.GetHashCode(comp);

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as Instrument;
                // Unlike SelectInstrument, the comparer is handed on to selected's structural
                // Equals, so a custom comparer does affect the result here.
                return other != null && selected.Equals((object)other.selected, comp);
            }

            /// <summary>
            /// Uses selected's own Equals(object), so two wrappers are equal exactly when their
            /// selected values are.
            /// </summary>
            public bool Equals(Instrument obj) => obj != null && selected.Equals(obj.selected);

            /// <summary>
            /// Returns false for null or a different type, otherwise defers to the typed overload.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as Instrument;
                return other != null && Equals(other);
            }
        }

        /// <summary>
        /// Pairs a client id with the function that sends messages to that client. No equality
        /// members are overridden, so two instances compare by reference even with the same id and
        /// function.
        /// </summary>
        [Serializable]
        public sealed class NewDispatch
        {
            public NewDispatch(int clientId, FSharpFunc<Shared.ClientMsg, Unit> dispatch)
            {
                this.clientId = clientId;
                this.dispatch = dispatch;
            }

            public int clientId { get; }
            public FSharpFunc<Shared.ClientMsg, Unit> dispatch { get; }

            /// <summary>
            /// The dispatch function prints through its own ToString, so the text does not reveal
            /// which client it targets beyond clientId.
            /// </summary>
            public override string ToString() => FormatRecord(("clientId", clientId), ("dispatch", dispatch));
        }

        /// <summary>
        /// Closed message type for workflow control: the constructor is internal, so only the three
        /// nested cases exist outside this assembly, and Tag and the Is properties let callers tell
        /// them apart without type tests.
        /// </summary>
        [Serializable]
        public abstract class WorkflowMsg
        {
            /// <summary>
            /// Cancel and Stop carry no data, so one shared instance of each is created and handed
            /// out by the static properties.
            /// </summary>
            internal static readonly WorkflowMsg uniqueCancel = new WorkflowMsg.CancelCase();

            internal static readonly WorkflowMsg uniqueStop = new WorkflowMsg.StopCase();

            internal WorkflowMsg() { }

            /// <summary>
            /// Returns the same object on every read, so reference comparison against
            /// WorkflowMsg.Cancel holds even without an Equals override.
            /// </summary>
            public static WorkflowMsg Cancel => uniqueCancel;

            public bool IsCancel => this is WorkflowMsg.CancelCase;

            /// <summary>
            /// Each call builds a new instance carrying the given dispatch function; these are not
            /// shared like Cancel and Stop.
            /// </summary>
            public static WorkflowMsg NewNewWorkflowDispatch(FSharpFunc<Shared.ClientMsg, Unit> item) => new WorkflowMsg.NewWorkflowDispatch(item);

            public bool IsNewWorkflowDispatch => this is WorkflowMsg.NewWorkflowDispatch;

            public static WorkflowMsg Stop => uniqueStop;

            public bool IsStop => this is WorkflowMsg.StopCase;

            /// <summary>
            /// Maps Cancel to 0, NewWorkflowDispatch to 1 and Stop to 2; Cancel is the fallthrough,
            /// so the order of the two checks does not change the result.
            /// </summary>
            public int Tag
            {
                get
                {
                    if (this is WorkflowMsg.StopCase)
                    {
                        return 2;
                    }
                    if (this is WorkflowMsg.NewWorkflowDispatch)
                    {
                        return 1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Only the dispatch case shows its payload, through FormatValue; anything that is
            /// neither dispatch nor Stop prints as Cancel.
            /// </summary>
            public override string ToString() => this switch
            {
                WorkflowMsg.NewWorkflowDispatch dispatch => $"NewWorkflowDispatch {FormatValue(dispatch.Item)}",
                WorkflowMsg.StopCase => "Stop",
                _ => "Cancel"
            };

            /// <summary>
            /// Payload-free case; its internal constructor keeps the shared uniqueCancel instance
            /// as the one in use outside the assembly.
            /// </summary>
            [Serializable]
            internal class CancelCase : WorkflowMsg
            {
                internal CancelCase()
                {
                }
            }

            /// <summary>
            /// The only case with data: the dispatch function to use for the workflow's client
            /// messages, reachable through Item.
            /// </summary>
            [Serializable]
            public class NewWorkflowDispatch : WorkflowMsg
            {
                /// <summary>
                /// Assigned once in the constructor and exposed read-only, so the function a
                /// message carries cannot change after it is sent.
                /// </summary>
                internal readonly FSharpFunc<Shared.ClientMsg, Unit> item;

                internal NewWorkflowDispatch(FSharpFunc<Shared.ClientMsg, Unit> item)
                {
                    this.item = item;
                }

                public FSharpFunc<Shared.ClientMsg, Unit> Item => this.item;
            }

            /// <summary>
            /// Payload-free case mirroring CancelCase; the shared uniqueStop is the instance
            /// exposed by the Stop property.
            /// </summary>
            [Serializable]
            internal class StopCase : WorkflowMsg
            {
                internal StopCase()
                {
                }
            }
        }
    }
}
