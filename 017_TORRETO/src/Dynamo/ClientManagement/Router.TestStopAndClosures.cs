/*
 * Holds a set of small types nested in Router that act as callbacks, plus value-equality and
 * formatting members for two marker types. TestStopAfterWorkflow and TestStop treat every non-null
 * instance as equal. Both hash to 0 and order null before any instance. AnalyticsReceiver and
 * AnalyticsResponseHandler form an actor body that receives one AnalyticsMsg, converts a UserFlow
 * or Heatmap reply into the shared client message types, pushes it to the client through
 * state.dispatch, and ends with a Stop effect. AdvancedSettingsResultHandler and
 * DaemonActionResultLogger consume daemon ActionResult values: the first forwards outcomes to the
 * client, the second only logs failures through the event-sourced actor's log.
 * BindAfterWorkflowCompletes and SetDlsAngleAction chain an optional value into a daemon action,
 * with a logged fallback when the value is None.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.Management.Storage;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Router
    {
#region inner classes

        /// <summary>
        /// Single-case union. Tag is always 0, and every instance equals every other, so the value
        /// carries meaning only through its type. Callers get the shared object from Instance,
        /// although the internal constructor still allows new ones.
        /// </summary>
        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class TestStopAfterWorkflow : System.IEquatable<TestStopAfterWorkflow>, System.Collections.IStructuralEquatable, System.IComparable<TestStopAfterWorkflow>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Created once when the type is initialized and handed out by Instance. Sharing it
            /// means reference comparison between callers also holds.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly TestStopAfterWorkflow _unique_TestStopAfterWorkflow = new TestStopAfterWorkflow();
            /// <summary>
            /// Takes no arguments and sets nothing, because the type has no fields to fill.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            internal TestStopAfterWorkflow()
            {
            }

            /// <summary>
            /// Accessor for union case 0. It always returns the same cached object rather than
            /// allocating.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static Router.TestStopAfterWorkflow Instance
            {
                [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_TestStopAfterWorkflow;
                }
            }

            /// <summary>
            /// Fixed at 0 because there is only one case, so any code that switches on Tag only
            /// ever sees 0.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                get
                {
                    return 0;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute on the class. A new PrintfFormat with the F#
            /// structured "%+0.8A" pattern is built and invoked with this value on every call.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]

            [System.Diagnostics.DebuggerNonUserCode()]
            internal object __DebugDisplay()
            {
                return ((Microsoft.FSharp.Core.FSharpFunc<Router.TestStopAfterWorkflow, string>)(
                    ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Router.TestStopAfterWorkflow, string>>(
                        new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Router.TestStopAfterWorkflow, string>, Microsoft.FSharp.Core.Unit, string, string,
                            string>("%+0.8A")))).Invoke((Router.TestStopAfterWorkflow)(this));
            }
            /// <summary>
            /// Uses the same F# structured printer with "%+A". The format object and the function
            /// it yields are allocated anew on each call.
            /// </summary>
            public override string ToString()
            {
                return ((Microsoft.FSharp.Core.FSharpFunc<Router.TestStopAfterWorkflow, string>)(
                    ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Router.TestStopAfterWorkflow, string>>(
                        new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Router.TestStopAfterWorkflow, string>, Microsoft.FSharp.Core.Unit, string, string,
                            Router.TestStopAfterWorkflow>("%+A")))).Invoke((Router.TestStopAfterWorkflow)(this));
            }
            /// <summary>
            /// Since this is always a TestStopAfterWorkflow, the first branch decides the result: 0
            /// for any non-null obj and 1 for null. For example, a.CompareTo(b) is 0 and
            /// a.CompareTo(null) is 1, so null sorts before every instance.
            /// </summary>
            public int CompareTo(Router.TestStopAfterWorkflow obj)
            {
                if (((Router.TestStopAfterWorkflow)(this)) is Router.TestStopAfterWorkflow)
                {
                    if (((object)(obj)) is Router.TestStopAfterWorkflow)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (((object)(obj)) is Router.TestStopAfterWorkflow)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Casts directly, so an object of another type throws InvalidCastException. Null
            /// passes the cast and yields 1 from the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo(((Router.TestStopAfterWorkflow)(obj)));
            }
            /// <summary>
            /// The result depends only on whether obj is null: 0 for an instance and 1 for null,
            /// matching the typed CompareTo. A non-matching type throws at the cast.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Router.TestStopAfterWorkflow TestStopAfterWorkflow;
                TestStopAfterWorkflow = ((Router.TestStopAfterWorkflow)(obj));
                if (((Router.TestStopAfterWorkflow)(this)) is Router.TestStopAfterWorkflow)
                {
                    if (!((object)(TestStopAfterWorkflow) is null))
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (!((object)(TestStopAfterWorkflow) is null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Returns 0 whatever the comparer, which is consistent with all instances being equal.
            /// Hashed collections put every instance in one bucket.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (((Router.TestStopAfterWorkflow)(this)) is Router.TestStopAfterWorkflow)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            /// <summary>
            /// Delegates with F#'s GenericEqualityComparer, so the result is also 0.
            /// </summary>
            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// True exactly when obj is a TestStopAfterWorkflow. Null or any other type gives
            /// false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (((Router.TestStopAfterWorkflow)(this)) is Router.TestStopAfterWorkflow)
                {
                    if (((object)(obj)) is Router.TestStopAfterWorkflow)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return ((object)(obj)) is null;
                }
            }
            /// <summary>
            /// True for any non-null argument and false for null, since instances have no
            /// distinguishing content.
            /// </summary>
            public bool Equals(Router.TestStopAfterWorkflow obj)
            {
                if (((Router.TestStopAfterWorkflow)(this)) is Router.TestStopAfterWorkflow)
                {
                    return (!((object)(obj) is null));
                }
                else
                {
                    return ((object)(obj) is null);
                }
            }
            /// <summary>
            /// The as-cast turns both null and foreign types into false before the typed Equals is
            /// reached.
            /// </summary>
            public override bool Equals(object obj)
            {
                var o = (obj as Router.TestStopAfterWorkflow);
                if (!(o is null))
                {
                    return Equals(o);
                }
                else
                {
                    return false;
                }
            }
        }

        internal sealed partial class TestStop : System.IEquatable<Router.TestStop>, System.Collections.IStructuralEquatable, System.IComparable<Router.TestStop>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Debugger text for TestStop. It uses the same "%+0.8A" structured printer as
            /// TestStopAfterWorkflow, rebuilt on each call.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]

            [System.Diagnostics.DebuggerNonUserCode()]
            internal object __DebugDisplay()
            {
                return ((Microsoft.FSharp.Core.FSharpFunc<Router.TestStop, string>)(
                    ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Router.TestStop, string>>(
                        new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Router.TestStop, string>, Microsoft.FSharp.Core.Unit, string, string,
                            string>("%+0.8A")))).Invoke((Router.TestStop)(this));
            }
            /// <summary>
            /// Structured "%+A" text of this value, with a fresh format object per call.
            /// </summary>
            public override string ToString()
            {
                return ((Microsoft.FSharp.Core.FSharpFunc<Router.TestStop, string>)(
                    ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Router.TestStop, string>>(
                        new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Router.TestStop, string>, Microsoft.FSharp.Core.Unit, string, string,
                            Router.TestStop>("%+A")))).Invoke((Router.TestStop)(this));
            }
            /// <summary>
            /// Ordering here ignores any contents of TestStop. Every non-null TestStop compares as
            /// 0, and null compares as 1, placing null first.
            /// </summary>
            public int CompareTo(Router.TestStop obj)
            {
                if (((Router.TestStop)(this)) is Router.TestStop)
                {
                    if (((object)(obj)) is Router.TestStop)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (((object)(obj)) is Router.TestStop)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Direct cast: other types throw InvalidCastException, and null gives 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo(((Router.TestStop)(obj)));
            }
            /// <summary>
            /// The result depends only on obj being null (1) or not (0). A non-TestStop argument
            /// throws at the cast.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Router.TestStop TestStop;
                TestStop = ((Router.TestStop)(obj));
                if (((Router.TestStop)(this)) is Router.TestStop)
                {
                    if (!((object)(TestStop) is null))
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (!((object)(TestStop) is null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Always 0, matching the rule that all TestStop values are equal.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (((Router.TestStop)(this)) is Router.TestStop)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            /// <summary>
            /// Routes through GenericEqualityComparer and so also returns 0.
            /// </summary>
            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// True for any TestStop, false for null or another type. Field values are not
            /// compared.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (((Router.TestStop)(this)) is Router.TestStop)
                {
                    if (((object)(obj)) is Router.TestStop)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return ((object)(obj)) is null;
                }
            }
            /// <summary>
            /// Any non-null TestStop counts as equal to this one, and null does not.
            /// </summary>
            public bool Equals(Router.TestStop obj)
            {
                if (((Router.TestStop)(this)) is Router.TestStop)
                {
                    return (!((object)(obj) is null));
                }
                else
                {
                    return ((object)(obj) is null);
                }
            }
            /// <summary>
            /// Null and foreign types fail the as-cast and return false without calling the typed
            /// overload.
            /// </summary>
            public override bool Equals(object obj)
            {
                var o = (obj as Router.TestStop);
                if (!(o is null))
                {
                    return Equals(o);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Stateless mapping from the storage-side heatmap coordinate to the shared client-side
        /// one. AnalyticsResponseHandler passes its Instance to ListModule.Map.
        /// </summary>
        [Serializable]
        internal sealed class HeatmapCoordinateConverter : Microsoft.FSharp.Core.FSharpFunc<AnalyticsStorageActor.HeatmapCoordinate, FablePoc.WebGateway.Shared.HeatmapCoordinate>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal HeatmapCoordinateConverter()
            {
            }

            /// <summary>
            /// Copies the two normalized values in order with no scaling or clamping. For example,
            /// normalizedX 0.25 and normalizedY 0.75 become a shared coordinate of (0.25, 0.75).
            /// </summary>
            public override FablePoc.WebGateway.Shared.HeatmapCoordinate Invoke(AnalyticsStorageActor.HeatmapCoordinate hmCoord)
            {
                return new TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate(hmCoord.normalizedX, hmCoord.normalizedY);
            }

            /// <summary>
            /// One shared converter, since the type holds no state.
            /// </summary>
            internal static readonly Router.HeatmapCoordinateConverter Instance = new Router.HeatmapCoordinateConverter();
        }


        /// <summary>
        /// Delayed function yielding Akkling's Stop effect. AnalyticsResponseHandler gives it to
        /// ActorBuilder.Combine as the step that follows the reply.
        /// </summary>
        [Serializable]
        internal sealed class StopEffect : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg>>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StopEffect()
            {
            }

            /// <summary>
            /// The Unit argument is ignored, so every call returns the same Stop effect.
            /// </summary>
            public override Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return Akkling.Actors.ActorEffect<AnalyticsStorageActor.AnalyticsMsg>.Stop;
            }

            /// <summary>
            /// Shared instance, reused because the function has no captured state.
            /// </summary>
            internal static readonly Router.StopEffect Instance = new Router.StopEffect();
        }


        /// <summary>
        /// Handles the single AnalyticsMsg that AnalyticsReceiver receives. It converts the storage
        /// payload into shared client types and sends it to the client instead of replying to the
        /// sender.
        /// </summary>
        [Serializable]
        internal sealed class AnalyticsResponseHandler : Microsoft.FSharp.Core.FSharpFunc<AnalyticsStorageActor.AnalyticsMsg, Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg>>
        {
            /// <summary>
            /// Captured at construction. Only its dispatch function is used here, to deliver
            /// ClientMsg values.
            /// </summary>
            public Router.Private.State state;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal AnalyticsResponseHandler(Router.Private.State state)
            {
                this.state = state;
            }

            /// <summary>
            /// Every path dispatches exactly one AnalyticsStoreResponse and then returns Ignore
            /// combined with StopEffect.
            /// </summary>
            public override Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg> Invoke(AnalyticsStorageActor.AnalyticsMsg response)
            {
                Akkling.ComputationExpressions.ActorBuilder builder = Akkling.ComputationExpressions.actor;
                Akkling.Actors.ActorEffect<AnalyticsStorageActor.AnalyticsMsg> effect;
                if (response is AnalyticsStorageActor.AnalyticsMsg.UserFlow userFlow)
                {
                    AnalyticsStorageActor.SankeyBranch[] branches = userFlow.Item;
                    // A null branch array throws ArgumentNullException, with parameter name
                    // "array", before anything is dispatched.
                    if (branches == null)
                    {
                        throw new ArgumentNullException("array");
                    }
                    // The output array has the same length as the input. An empty UserFlow
                    // therefore still dispatches an empty array to the client.
                    TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[] converted = new TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[branches.Length];
                    for (int i = 0; i < converted.Length; i = i + 1)
                    {
                        AnalyticsStorageActor.SankeyBranch branch = branches[i];
                        // Each branch keeps its from, to (ahr) and weight
                        // values in the same order. Converted[i] always corresponds to
                        // branches[i].
                        converted[i] = new TORRETO.FablePoc.WebGateway.Shared.SankeyBranch(branch.from, branch.ahr, branch.weight);
                    }
                    // The reply goes to the client through state.dispatch, not back to the
                    // sender.
                    state.dispatch.Invoke(TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewAnalyticsStoreResponse(
                            TORRETO.FablePoc.WebGateway.Shared.AnalyticsStoreResponseMsg.NewUserFlow(converted)));
                    // Ignore marks the message as consumed without a further reply; the stop step
                    // comes from the Combine below.
                    effect = Akkling.Actors.ActorEffect<AnalyticsStorageActor.AnalyticsMsg>.Ignore;
                }
                else
                {
                    // Any response that is not UserFlow is cast to Heatmap. Another AnalyticsMsg
                    // case would throw InvalidCastException here instead of being dispatched.
                    AnalyticsStorageActor.AnalyticsMsg.Heatmap heatmap = (AnalyticsStorageActor.AnalyticsMsg.Heatmap)(response);
                    // An F# list. ListModule.Map keeps element order, and an empty list maps to an
                    // empty list.
                    Microsoft.FSharp.Collections.FSharpList<AnalyticsStorageActor.HeatmapCoordinate> coordinates = heatmap.Item;
                    // The mapped coordinates are wrapped as a Heatmap store response and sent
                    // through the same dispatch function as the UserFlow branch.
                    state.dispatch.Invoke(TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewAnalyticsStoreResponse(
                        TORRETO.FablePoc.WebGateway.Shared.AnalyticsStoreResponseMsg.NewHeatmap(
                            Microsoft.FSharp.Collections.ListModule.Map<AnalyticsStorageActor.HeatmapCoordinate, TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate>(
                                ((Microsoft.FSharp.Core.FSharpFunc<AnalyticsStorageActor.HeatmapCoordinate, TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate>)(
                                    Router.HeatmapCoordinateConverter.Instance)), coordinates))));
                    effect = Akkling.Actors.ActorEffect<AnalyticsStorageActor.AnalyticsMsg>.Ignore;
                }
                // Joins the chosen effect with StopEffect, so after the reply has been sent the
                // actor's result ends in the Stop effect.
                return builder.Combine<AnalyticsStorageActor.AnalyticsMsg>(
                    (Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg>)(effect),
                    (Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg>>)(Router.StopEffect.Instance));
            }
        }


        /// <summary>
        /// Actor body over AnalyticsMsg. It holds the Router state, and each invocation hands it to
        /// a fresh AnalyticsResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class AnalyticsReceiver : Microsoft.FSharp.Core.FSharpFunc<Akkling.Actors.Actor<AnalyticsStorageActor.AnalyticsMsg>, Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg>>
        {
            /// <summary>
            /// Passed unchanged to the handler so the reply can reach the client through
            /// state.dispatch.
            /// </summary>
            public Router.Private.State state;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal AnalyticsReceiver(Router.Private.State state)
            {
                this.state = state;
            }

            /// <summary>
            /// ctx.Receive() waits for the next message, and Bind continues with the handler.
            /// Because the handler ends in Stop, one message is processed per actor.
            /// </summary>
            public override Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg> Invoke(Akkling.Actors.Actor<AnalyticsStorageActor.AnalyticsMsg> ctx)
            {
                return Akkling.ComputationExpressions.actor.Bind<AnalyticsStorageActor.AnalyticsMsg>(
                    ctx.Receive(),
                    ((Microsoft.FSharp.Core.FSharpFunc<AnalyticsStorageActor.AnalyticsMsg, Akkling.Actors.Effect<AnalyticsStorageActor.AnalyticsMsg>>)(
                        new Router.AnalyticsResponseHandler(state))));
            }
        }


        /// <summary>
        /// Callback that discards a Unit daemon result of any outcome: success, error or
        /// cancellation. It returns null, the Unit value.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreActionResult : Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal IgnoreActionResult()
            {
            }

            public override Microsoft.FSharp.Core.Unit Invoke(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit> result)
            {
                return null;
            }

            /// <summary>
            /// Shared instance, since the callback holds no state.
            /// </summary>
            internal static readonly Router.IgnoreActionResult Instance = new Router.IgnoreActionResult();
        }


        /// <summary>
        /// Turns the result of an advanced-settings daemon action into an
        /// AdvancedSettingsStoreResponse for the client. ctx is used only for logging the cancelled
        /// case.
        /// </summary>
        [Serializable]
        internal sealed class AdvancedSettingsResultHandler : Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Event-sourced actor context. It is read through its Actor&lt;object&gt; view only to
            /// reach the logger.
            /// </summary>
            public Akkling.Persistence.Eventsourced<object> ctx;
            public Router.Private.State state;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal AdvancedSettingsResultHandler(Akkling.Persistence.Eventsourced<object> ctx, Router.Private.State state)
            {
                this.ctx = ctx;
                this.state = state;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg> res)
            {
                TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg> result = res;
                TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError actionError;
                TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg>.Error error;
                TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg>.Success success;
                TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg response;
                // Non-Error results are checked for cancellation first and otherwise treated as
                // Success.
                if (!(result is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg>.Error))
                {
                    // A cancelled action is logged at Error level and nothing is dispatched, so
                    // the client receives no response for it.
                    if (result.IsCancelled)
                    {
                        Akkling.Actors.Actor<object> actor = ctx;
                        Akka.Event.LoggingExtensions.Log(actor.Log.Value, Akka.Event.LogLevel.ErrorLevel, "Action was cancelled");
                        return null;
                    }
                    else
                    {
                        // The Success payload is forwarded to the client unchanged.
                        success = (TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg>.Success)(res);
                        response = success.Item;
                        return state.dispatch.Invoke(TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewAdvancedSettingsStoreResponse(response));
                    }
                }
                else
                {
                    error = (TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg>.Error)(res);
                    actionError = error.Item;
                    // Error cases: tags 0 and 1 carry a string that is forwarded as Output, and
                    // tag 3 sends a fixed timeout text. Every other tag, 2 included, falls to the
                    // default message.
                    switch (actionError.Tag)
                    {
                        case 0: // CommandError
                            {
                               // The command's own text is passed through as the Output response.
                               TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError.CommandError commandError = (TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError.CommandError) actionError;
                               string output = commandError.Item;
                               return state.dispatch.Invoke(TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewAdvancedSettingsStoreResponse(TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg.NewOutput(output)));
                            }
                        case 1: // DecodeError
                            {
                               // Same handling as CommandError: the string is sent to the client
                               // as Output.
                               TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError.DecodeError decodeError = (TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError.DecodeError)(actionError);
                               string output = decodeError.Item;
                               return state.dispatch.Invoke(TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewAdvancedSettingsStoreResponse(TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg.NewOutput(output)));
                            }
                        // No payload is read here, and the client gets a fixed message.
                        case 3: // CommandTimedOut
                            return state.dispatch.Invoke(TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewAdvancedSettingsStoreResponse(TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg.NewOutput("Timed out waiting for the command to finish")));
                        // Catches all remaining ActionError tags with one generic text, so new
                        // cases reach the client without a specific message.
                        default:
                            return state.dispatch.Invoke(TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewAdvancedSettingsStoreResponse(TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreResponseMsg.NewOutput("Failed to send the command to the instrument")));
                    }
                }
            }
        }


        /// <summary>
        /// Callback for daemon actions that return Unit. Success is silent, while cancellation and
        /// errors are logged at Error level through ctx.
        /// </summary>
        [Serializable]
        internal sealed class DaemonActionResultLogger : Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Used only to obtain the actor's logger.
            /// </summary>
            public Akkling.Persistence.Eventsourced<object> ctx;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal DaemonActionResultLogger(Akkling.Persistence.Eventsourced<object> ctx)
            {
                this.ctx = ctx;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit> res)
            {
                TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit> result = res;
                TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>.Error error;
                Akkling.Actors.Actor<object> actor;
                if (!(result is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>.Error))
                {
                    // Cancellation is logged with a fixed message, and nothing else happens.
                    if (result.IsCancelled)
                    {
                        actor = ctx;
                        Akka.Event.LoggingExtensions.Log(actor.Log.Value, Akka.Event.LogLevel.ErrorLevel, "Daemon action was cancelled");
                        return null;
                    }
                    // Successful actions produce no log entry.
                    return null;
                }
                else
                {
                    error = (TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>.Error)(res);
                    TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError actionError = error.Item;
                    actor = ctx;
                    // Builds the log text with an F# format in which actionError fills the %P()
                    // placeholder after the fixed prefix.
                    string message = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError>("Daemon action got error: %P()", new object[] {actionError},  null));
                    Akka.Event.LoggingExtensions.Log(actor.Log.Value, Akka.Event.LogLevel.ErrorLevel, message);
                    return null;
                }
            }
        }


        [Serializable]
        internal sealed partial class WorkflowRequestHandler : Microsoft.FSharp.Core.FSharpFunc<FablePoc.WebGateway.Shared.WorkflowStoreRequestMsg, Microsoft.FSharp.Core.FSharpOption<Private.Evt>>
        {
            /// <summary>
            /// Id of the client whose workflow requests this handler serves. It is fixed at
            /// construction.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int clientId;
            /// <summary>
            /// Typed actor reference that accepts WorkflowManager.Cmd messages.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.IActorRef<WorkflowManager.Cmd> workflow;
            /// <summary>
            /// Event-sourced actor context that owns this handler.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.Persistence.Eventsourced<object> ctx;
            /// <summary>
            /// Router state shared with the other callbacks, including the dispatch function toward
            /// the client.
            /// </summary>
            public Router.Private.State state;
            /// <summary>
            /// The handler maps a WorkflowStoreRequestMsg to an optional Private.Evt. All four
            /// values are captured here and set once.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            internal WorkflowRequestHandler(int clientId, Akkling.ActorRefs.IActorRef<WorkflowManager.Cmd> workflow, Akkling.Persistence.Eventsourced<object> ctx, Router.Private.State state)
            {
                this.clientId = clientId;
                this.workflow = workflow;
                this.ctx = ctx;
                this.state = state;
            }
        }


        /// <summary>
        /// Chains an optional T into a daemon action. Some(value) is passed to f, and None logs an
        /// error and yields an action holding the unit value.
        /// </summary>
        [Serializable]
        internal sealed class BindAfterWorkflowCompletes<T> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<T>, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Used only for the error log on the None path.
            /// </summary>
            public Akkling.Persistence.Eventsourced<object> ctx;
            /// <summary>
            /// Continuation that builds the real action from the unwrapped value.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpFunc<T, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit>> f;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal BindAfterWorkflowCompletes(Akkling.Persistence.Eventsourced<object> ctx, Microsoft.FSharp.Core.FSharpFunc<T, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit>> f)
            {
                this.ctx = ctx;
                this.f = f;
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.FSharpOption<T> parent)
            {
                Microsoft.FSharp.Core.FSharpOption<T> some;
                // F# represents None as null, so this null check distinguishes Some from None.
                if (!(parent is null))
                {
                    some = parent;
                    return f.Invoke(some.Value);
                }
                // The None path logs "Attempt to access unsupported action" at Error level.
                Akkling.Actors.Actor<object> actor = ctx;
                Akka.Event.LoggingExtensions.Log(actor.Log.Value, Akka.Event.LogLevel.ErrorLevel, "Attempt to access unsupported action");
                // Still returns an Action, wrapping the unit value with wrapValue, so the caller
                // always gets something to run instead of an exception.
                return TORRETO.DynamoCore.Daemon.DaemonActions.Actions.wrapValue<Microsoft.FSharp.Core.Unit>(null);
            }
        }


        /// <summary>
        /// Builds a SetDlsAngle daemon action from an IDlsAngleActions provider. Its shape fits the
        /// f of BindAfterWorkflowCompletes with T set to IDlsAngleActions.
        /// </summary>
        [Serializable]
        internal sealed class SetDlsAngleAction : Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IDlsAngleActions, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Angle fixed at construction. Each Invoke passes this same value.
            /// </summary>
            public TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle angle;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal SetDlsAngleAction(TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle angle)
            {
                this.angle = angle;
            }

            /// <summary>
            /// The action is built by the provider passed in, so one SetDlsAngleAction can be
            /// applied to different providers.
            /// </summary>
            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit> Invoke(TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IDlsAngleActions f)
            {
                return f.SetDlsAngle(angle);
            }
        }


        [Serializable]
        internal sealed partial class SetDlsAngleInstrumentAction : Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Event-sourced actor context captured with the angle.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.Persistence.Eventsourced<object> ctx;
            /// <summary>
            /// Angle value to apply, fixed for the life of this object.
            /// </summary>
            public TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle angle;
            /// <summary>
            /// Both values are stored as given, and no checks are made on ctx or angle.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            internal SetDlsAngleInstrumentAction(Akkling.Persistence.Eventsourced<object> ctx, TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle angle)
            {
                this.ctx = ctx;
                this.angle = angle;
            }
        }
#endregion

    }
}
