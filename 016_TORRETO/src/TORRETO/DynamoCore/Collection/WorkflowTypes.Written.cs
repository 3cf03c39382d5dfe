using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;
using SimpleExtra = WAkka.Simple.SimpleExtra;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class WorkflowTypes
    {
        /// <summary>
        /// Written new: runs a simple action as one persisted step of the workflow
        /// (its result is written to the journal and replayed on recovery); a rejected write ends
        /// the workflow with PersistentRejection (PersistActionBinder / PersistResultHandler).
        /// </summary>
        internal static ActionBase<result, EventSourcedExtra<a>> bgn<wfResult, result, a>(Context<wfResult> ctx, ActionBase<result, SimpleExtra> action, Unit unitVar) =>
            bindBase(new PersistActionBinder<wfResult, result, a>(ctx, action), getLogger<EventSourcedExtra<a>>());

        /// <summary>
        /// This fixes the snapshot extra to NoSnapshotExtra to match the workflow actions. The null
        /// is the F# Unit value, and bgn never reads it.
        /// </summary>
        internal static ActionBase<result, EventSourcedExtra<NoSnapshotExtra>> persistAction<wfResult, result>(Context<wfResult> ctx, ActionBase<result, SimpleExtra> action) =>
            bgn<wfResult, result, NoSnapshotExtra>(ctx, action, null);


        /// <summary>
        /// Written new: the Context fields under the other names its readers use
        /// (the obfuscated bgo ... bgu in field order, and the names of other versions).
        /// </summary>
        internal sealed partial class Context<wfResult>
        {
            /// <summary>
            /// All six names return the same _wfMonitor reference. Retyping or renaming the field
            /// means changing every one of them together.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<WorkflowTerminatedEvent<wfResult>> bgo => _wfMonitor;
            internal Akkling.ActorRefs.IActorRef<WorkflowTerminatedEvent<wfResult>> ectx => _wfMonitor;
            internal Akkling.ActorRefs.IActorRef<WorkflowTerminatedEvent<wfResult>> parent => _wfMonitor;
            internal Akkling.ActorRefs.IActorRef<WorkflowTerminatedEvent<wfResult>> terminatedRecv => _wfMonitor;
            internal Akkling.ActorRefs.IActorRef<WorkflowTerminatedEvent<wfResult>> eventLoop => _wfMonitor;
            internal Akkling.ActorRefs.IActorRef<WorkflowTerminatedEvent<wfResult>> EndStateActor => _wfMonitor;
            /// <summary>
            /// These four names all return _stateMonitor.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<StateMonitor.Msg> bgp => _stateMonitor;
            internal Akkling.ActorRefs.IActorRef<StateMonitor.Msg> monitor => _stateMonitor;
            internal Akkling.ActorRefs.IActorRef<StateMonitor.Msg> monitorer => _stateMonitor;
            internal Akkling.ActorRefs.IActorRef<StateMonitor.Msg> StateMonitorActor => _stateMonitor;
            /// <summary>
            /// bgq and Actions both return _actions.
            /// </summary>
            internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions bgq => _actions;
            internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions Actions => _actions;
            /// <summary>
            /// bgr and CalculationActor both return _calcActor.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> bgr => _calcActor;
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> CalculationActor => _calcActor;
            /// <summary>
            /// These names return the subscribe endpoint of the readings pub-sub, which takes
            /// Subscribe messages rather than readings.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> bgs => _dataActor;
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> readings => _dataActor;
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> readingsPubSub => _dataActor;
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> DataSubscription => _dataActor;
            /// <summary>
            /// These names return _dataPubActor, which accepts Reading values directly.
            /// collectionSettings is one more name for that same publisher.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> bgt => _dataPubActor;
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> ReadingsActor => _dataPubActor;
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> collectionSettings => _dataPubActor;
            /// <summary>
            /// bgu and StateSubscription return the subscribe endpoint for StateUpdate messages.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> bgu => _stateActor;
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> StateSubscription => _stateActor;
        }

        internal partial class WorkflowErrorType
        {
            /// <summary>
            /// Written new: the case numbers of the union (the F# compiled Tags class),
            /// which PlateMeasurementWorkflow and PlateQuickMeasurementWorkflow switch on.
            /// </summary>
            internal static class Tags
            {
                /// <summary>
                /// Each value must equal the case's position in the union, numbered without gaps
                /// from 0 to 22. Inserting or reordering a case without renumbering these makes
                /// every switch on Tag pick the wrong case.
                /// </summary>
                public const int NoActionsError = 0;
                public const int InitialActionError = 1;
                public const int SetStateError = 2;
                public const int NonCalibratableCuvette = 3;
                public const int SlsMissing = 4;
                public const int DoorOpen = 5;
                public const int StateChangeError = 6;
                public const int CollectionFailed = 7;
                public const int CalculationError = 8;
                public const int CalculationFailed = 9;
                public const int UnexpectedCollectionDataType = 10;
                public const int AutoAttenuationFailedError = 11;
                public const int LockoutFailedError = 12;
                public const int RecoveryError = 13;
                public const int PersistentRejection = 14;
                public const int ActionError = 15;
                public const int StateMissingError = 16;
                public const int ConductivityTooLowForCuvette = 17;
                public const int IncorrectCuvetteTypeForWorkflow = 18;
                public const int NonPressurizableCuvette = 19;
                public const int MoveToWellFailed = 20;
                public const int StageMovedDuringCollection = 21;
                public const int LowN2Temperature = 22;
            }
        }
    }
}
