/*
 * Turns messages arriving during DLS acquisition into workflow steps that repeat until the state
 * says to stop. ReceiveAcqsMessage sorts each incoming message: a StateUpdate becomes
 * GotStateUpdate, a Dls reading becomes GotReading, and anything else is handed to bak with the
 * carried state. HandleAcqsResult sends a state update through checkAutoAttenuation and a reading
 * through handleReading and persistAction. Either result is then bound to ContinueWithState, which
 * finishes with the new State or calls collectAcqs again. The context, parameters and the
 * correlator, attenuator and laser handles are carried unchanged through every round.
 */
using System;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using NLog;

using static WAkka.EventSourced;
using static WAkka.Simple;

using static WAkka.Common.CommonActions;

using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using static TORRETO.DynamoCore.Collection.MeasurementTypes;
using static TORRETO.DynamoCore.Instrument.State.StateActor;
using static TORRETO.DynamoCore.Instrument.Data.Readings;

using static TORRETO.DynamoCore.Collection.WorkflowTypes;

namespace TORRETO.DynamoCore.Collection;

internal static partial class CollectDlsData
{
    static Logger? logger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.CollectDlsData");
    
    /// <summary>
    /// An immutable F# list of four positions, ordered from highest to lowest and ending at zero.
    /// </summary>
    internal static readonly FSharpList<double> possibleAtnPos = ListModule.OfArray(new double[] { 90, 75, 50, 0 });
    
    internal static partial class Private
    {
        internal abstract partial class CollectAcqsRes : global::System.IEquatable<CollectAcqsRes>, global::System.Collections.IStructuralEquatable
        {
            internal partial class GotStateUpdate : CollectAcqsRes
            {
                /// <summary>
                /// The F# mapping attribute marks Item as field 0 of union case 1, so F# reflection
                /// and printing treat it as the case's payload.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal StateUpdate Item => item;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            internal class GotReadingDebugView
            {
                /// <summary>
                /// Hidden from the debugger, so the wrapped case shows only through Item and not as
                /// a nested object.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal GotReading _obj;
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public GotReadingDebugView(GotReading obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public DlsReading Item => this._obj.item;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            internal class GotStateUpdateDebugView
            {
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal GotStateUpdate _obj;
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public GotStateUpdateDebugView(GotStateUpdate obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public StateUpdate Item => this._obj.item;
            }
        }

        /// <summary>
        /// Continuation run after each handled result; it decides whether acquisition ends or
        /// repeats.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ContinueWithState<TContext> : FSharpFunc<State, ActionBase<State, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<TContext> ctx;

            public DlsCollectionParameters parameters;

            public ICorrelatorActions correlator;

            public IAttenuationActions attenuator;

            public ILaserActions laser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ContinueWithState(WorkflowTypes.Context<TContext> ctx, DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.correlator = correlator;
                this.attenuator = attenuator;
                this.laser = laser;
            }
            public override ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> Invoke(State newState)
            {
                // Both tests must pass to stop. If bat is true but bau is null, collection keeps
                // going, exactly as it does when bat is false.
                if ((newState.bat && newState.bau != null))
                {
                    // Ends the loop, yielding the updated State as the workflow's result.
                    return WAkka.EventSourced.actor.Return<State, EventSourcedExtra<NoSnapshotExtra>>(newState);
                }
                else
                {
                    // Starts another acquisition round from newState, so each round sees the
                    // result of the previous one.
                    return collectAcqs<TContext>(this.ctx, this.parameters, this.correlator, this.attenuator, this.laser, newState);
                }
            }
        }

        /// <summary>
        /// Handles one CollectAcqsRes against the state as it was before this result arrived.
        /// </summary>
        [global::System.Serializable]
        internal sealed class HandleAcqsResult<TContext> : FSharpFunc<CollectAcqsRes, ActionBase<State, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<TContext> ctx;

            public DlsCollectionParameters parameters;

            public ICorrelatorActions correlator;

            public IAttenuationActions attenuator;

            public ILaserActions laser;

            public State state;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal HandleAcqsResult(WorkflowTypes.Context<TContext> ctx, DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser, State state)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.correlator = correlator;
                this.attenuator = attenuator;
                this.laser = laser;
                this.state = state;
            }
            public override ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> Invoke(CollectAcqsRes res)
            {
                // Built fresh for each result so that both branches below bind to the same
                // stop-or-repeat decision.
                ContinueWithState<TContext> f = new ContinueWithState<TContext>(this.ctx, this.parameters, this.correlator, this.attenuator, this.laser);

                if (res is CollectAcqsRes.GotStateUpdate)
                {
                    StateUpdate su = ((CollectAcqsRes.GotStateUpdate)res).item;
                    // Passes the state from before the update together with the update su.
                    // parameters.bjt is also passed on its own, next to the full parameters.
                    var x = checkAutoAttenuation(new wj<IAttenuationActions, ICorrelatorActions, WorkflowTypes.Context<TContext>, bool, ILaserActions, DlsCollectionParameters, State, StateUpdate>(this.attenuator, this.correlator, this.ctx, this.parameters.bjt, this.laser, this.parameters, this.state, su));
                    // checkAutoAttenuation yields the next State, which f then uses to stop or
                    // repeat.
                    return bindBase(f, x);
                }
                else
                {
                    // Any result other than GotStateUpdate is cast straight to GotReading; these
                    // are the only two cases the receiver creates.
                    CollectAcqsRes.GotReading gotReading = (CollectAcqsRes.GotReading)res;
                    DlsReading reading = gotReading.item;
                    // handleReading gets the current state and its bat flag, and persistAction
                    // stores its outcome through ctx before the new State is passed on to f.
                    var x = persistAction(ctx, handleReading(parameters, state, reading, state.bat));
                    return bindBase(f, x);
                }
            }
        }

        /// <summary>
        /// Receive step that filters raw actor messages; TState is used only to hand unmatched
        /// messages to bak.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReceiveAcqsMessage<TState> : FSharpFunc<object, ActionBase<CollectAcqsRes, SimpleExtra>>
        {
            public TState state;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReceiveAcqsMessage(TState state)
            {
                this.state = state;
            }
            public override ActionBase<CollectAcqsRes, SimpleExtra> Invoke(object msg)
            {
                Reading readingData;
                DlsReading reading;
                StateUpdate newState;

                // Readings are tested before state updates. A message that is neither one goes to
                // bak.
                if (!(msg is Reading))
                {
                    if (!(msg is StateUpdate))
                    {
                        return bak<TState>(state);
                    }

                    newState = (StateUpdate)msg;
                    return WAkka.Simple.actor.Return<CollectAcqsRes, SimpleExtra>(CollectAcqsRes.NewGotStateUpdate(newState));
                }

                readingData = (Reading)msg;
                // Only the Dls case of Reading is accepted; any other reading kind goes to bak,
                // just like an unknown message.
                if (!(readingData is Reading.Dls))
                {
                    return bak<TState>(state);
                }

                reading = ((Reading.Dls)readingData).Item;

                // Wraps the unpacked DlsReading, not the whole Reading, so HandleAcqsResult gets
                // the payload directly.
                return WAkka.Simple.actor.Return<CollectAcqsRes, SimpleExtra>(CollectAcqsRes.NewGotReading(reading));
            }
        }
    }
}
