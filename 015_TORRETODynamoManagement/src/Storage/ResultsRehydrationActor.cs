/*
 * Rehydrates stored measurement results by recomputing them: an event-sourced actor is spawned
 * that hands each stored measurement description to a calculation actor and then collects the
 * result messages sent back to itself. The State record carries the descriptions whose results are
 * still pending, the starting count and the measurements built so far, and handleMessages recurses
 * with a new State after every message rather than changing it. Each successful result becomes a
 * Measurement, progress percentages go to an optional progress receiver, and once nothing is
 * pending the gathered measurements are sent, sorted by timestamp, to the receiver. A Stop message
 * cancels the outstanding calculations and ends the actor. The union and record types supply the
 * progress, stop, completion and state values with structural equality and ordering.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Akka.Actor;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static TORRETO.DynamoCore.Common.Measurements;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using Logger = WAkka.Common.Logger;
using Spawn = WAkka.Spawn;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using SimpleActions = WAkka.Simple.Actions;
using NoSnapshotExtra = WAkka.EventSourced.NoSnapshotExtra;
using ESExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using EventSourcedActions = WAkka.EventSourced.Actions;
using CalculationTypes = TORRETO.DynamoCore.Calculation.CalculationTypes;
using CalcMeasurement = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using MeasurementResultMsg = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationResultMsg<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementResults, TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError>>;
using MeasurementCalcResult = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationResult<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementResults, TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError>>;
using PauseDataStreamTimeoutMonitoringMsg = TORRETO.DynamoCore.Collection.InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using ReadingP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.Reading.P2D;
using LegacyReadingP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.LegacyReading.P2D;
using LegacyParametersP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.LegacyParameters.P2D;
using LegacyExperimentP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.LegacyExperiment.P2D;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ResultsRehydrationActor
    {
        /// <summary>
        /// Builder for the simple, non-persistent action workflow; handleMessages uses it for Zero,
        /// Return and For.
        /// </summary>
        private static readonly WAkka.Simple.ActorBuilder SimpleActor = WAkka.Simple.actor;
        /// <summary>
        /// Builder for the event-sourced workflow; startCalculations uses its For and Zero to loop
        /// over measurement descriptions inside the event-sourced actor.
        /// </summary>
        private static readonly WAkka.EventSourced.ActorBuilder EventSourcedActor = WAkka.EventSourced.actor;
        /// <summary>
        /// Adapts a C# lambda to an F# function value so it can be handed to bindBase and to the
        /// builders' For, which take FSharpFunc arguments.
        /// </summary>
        private static FSharpFunc<T, TResult> Fn<T, TResult>(Converter<T, TResult> f)
        {
            return FSharpFunc<T, TResult>.FromConverter(f);
        }

        /// <summary>
        /// Maps the stored electric-field mode to the calculation type and carries the amplitude
        /// over. Anything that is not ConstantVoltage is cast to ConstantCurrent, so a value of any
        /// other subtype throws InvalidCastException at that cast.
        /// </summary>
        internal static CalcMeasurement.ElsEFieldMode toElsEFieldMode(ReadingP2D.RehydrationElsEFieldMode eFieldMode)
        {
            if (eFieldMode is ReadingP2D.RehydrationElsEFieldMode.ConstantVoltage voltage)
            {
                return CalcMeasurement.ElsEFieldMode.NewConstantVoltage(voltage._voltageAmplitude);
            }
            var current = (ReadingP2D.RehydrationElsEFieldMode.ConstantCurrent)eFieldMode;
            return CalcMeasurement.ElsEFieldMode.NewConstantCurrent(current._currentAmplitude);
        }

        /// <summary>
        /// Builds the calculation-side ELS description from one stored reading plus the
        /// experiment's ELS parameters. Constants and parameters come from the parameters object;
        /// field mode, conductivity, electrode geometry, frequency data and the saturation flag
        /// come from the reading.
        /// </summary>
        internal static CalcMeasurement.ElsInfo toElsInfo(LegacyReadingP2D.RehydrationLegacyElsData elsData, LegacyParametersP2D.RehydrationElsInfo elsParameters)
        {
            // An absent stored value (null) becomes F# None, which is itself represented as null.
            // A present value is unwrapped with .Value and wrapped in Some. Mobility and radius
            // data below follow the same pattern.
            FSharpOption<CalcMeasurement.ElsEFieldMode> eFieldMode = elsData.eFieldMode == null ? null : FSharpOption<CalcMeasurement.ElsEFieldMode>.Some(toElsEFieldMode(elsData.eFieldMode.Value));
            var constants = elsParameters.constants;
            var parameters = elsParameters.parameters;
            double conductivity = elsData.conductivity;
            double electrodeDistance = elsData.electrodeInfo.distance;
            double electrodeArea = elsData.electrodeInfo.area;
            double phaseFactor = elsData.electrodeInfo.phaseFactor;
            FSharpOption<CalcMeasurement.ElsDataInfo> mobilityData = elsData.mobilityData == null ? null : FSharpOption<CalcMeasurement.ElsDataInfo>.Some(new CalcMeasurement.ElsDataInfo(elsData.mobilityData.Value.readings, elsData.mobilityData.Value.frequencies));
            FSharpOption<CalcMeasurement.ElsDataInfo> radiusData = elsData.radiusData == null ? null : FSharpOption<CalcMeasurement.ElsDataInfo>.Some(new CalcMeasurement.ElsDataInfo(elsData.radiusData.Value.readings, elsData.radiusData.Value.frequencies));
            // Arguments follow the constructor's parameter order, which lists radius data before
            // mobility data.
            return new CalcMeasurement.ElsInfo(constants, parameters, eFieldMode, conductivity, electrodeDistance, electrodeArea, phaseFactor, radiusData, mobilityData, elsData.elsDetectorIsSaturated);
        }

        /// <summary>
        /// Logs an error and returns None when the rehydration info carries no ELS parameters, so
        /// the caller gets no ELS info instead of an exception. The reading's ELS data is converted
        /// only when parameters exist.
        /// </summary>
        internal static FSharpOption<CalcMeasurement.ElsInfo> tryGetElsInfo(LegacyExperimentP2D.LegacyRehydrationInfo rehydrationInfo, Logger log, LegacyReadingP2D.RehydrationLegacyElsData elsData)
        {
            var elsParameters = rehydrationInfo.elsParameters;
            if (elsParameters == null)
            {
                log.Error("Expected ELS parameters, but none was received");
                return null;
            }
            return FSharpOption<CalcMeasurement.ElsInfo>.Some(toElsInfo(elsData, elsParameters.Value));
        }

        /// <summary>
        /// Spawns the rehydration actor under parent and returns its reference. The actor body
        /// first obtains its own reference, then its logger, and passes both along with the
        /// arguments to StartContinuation, which carries out the rest of the actor's startup.
        /// </summary>
        public static IActorRef<object> start(IActorRefFactory parent, IActorRef<CalculationTypes.CalculationMsg> calcActor, IActorRef<object> recv, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>> progressRecv, InstrumentActions.Actions actions, LegacyExperimentP2D.LegacyRehydrationInfo rehydrationInfo)
        {
            // A fresh GUID keeps the child name unique. Akka.NET rejects a second child with the
            // same name under one parent, which would happen, for example, if two rehydrations ran
            // at once.
            string _namedSuffix = System.Guid.NewGuid().ToString();
            return Spawn.spawn<object>(parent, WAkka.Common.Props.Named($"results-rehydration-{_namedSuffix}"), Spawn.eventSourced(bindBase(Fn((IActorRef<object> self) => {
                return bindBase(new StartContinuation(parent, calcActor, recv, progressRecv, actions, rehydrationInfo, self), getLogger<ESExtra>());
            }), getActor<object, ESExtra>())));
        }

        /// <summary>
        /// Sends one start-calculation request per description, runs the message loop until every
        /// result is in, and then logs. bindBase runs its second argument first and feeds the
        /// result to the function. The For loop below therefore executes before handleMessages, and
        /// the log line comes last.
        /// </summary>
        internal static ActionBase<Unit, ESExtra> startCalculations(IActorRef<CalculationTypes.CalculationMsg> calcActor, IActorRef<object> recv, FSharpOption<IActorRef<ResultsRehydrationProgress>> progressRecv, IActorRef<object> self, Logger log, FSharpList<CalcMeasurement.MeasurementInfo> calcInfo, IActorRef<object> pauseTimeoutActor)
        {
            return bindBase(Fn((Unit unitVar) => {
                return bindBase(Fn((Unit unitVar1) => {
                    // Runs only after handleMessages has completed with its MessageResult.
                    log.Info("Restarting data stream timeout monitoring");
                    return EventSourcedActor.Zero<ESExtra>();
                }), ignoreResult<Private.MessageResult, ESExtra>(EventSourcedActions.persistSimple<Private.MessageResult, NoSnapshotExtra>(Private.handleMessages(new Private.State(recv, progressRecv, pauseTimeoutActor, calcActor, calcInfo, calcInfo.Length, FSharpList<Measurement>.Empty)))));
            }), EventSourcedActor.For<CalcMeasurement.MeasurementInfo, ESExtra>(calcInfo, Fn((CalcMeasurement.MeasurementInfo info) => {
                // Results are addressed to this actor, retyped to the result message type, so they
                // arrive at the receive in handleMessages.
                var calc = CalculationTypes.Calculation.NewMeasurementCalculation(info, self.Retype<MeasurementResultMsg>());
                // The calculation id carries measIndex. handleMessages later matches it against
                // result.id.index to find the description and filter it out of the pending list.
                // If two descriptions share a measIndex, the first matching result removes both.
                var msg = CalculationTypes.startCalculation<object>(self, (ulong)info.measIndex, calc);
                calcActor.Tell(msg, ActorCell.GetCurrentSelfOrNoSender());
                return EventSourcedActor.Zero<ESExtra>();
            })));
        }

        [Serializable]
        internal sealed partial class StartContinuation : FSharpFunc<Logger, ActionBase<Unit, ESExtra>>
        {
            /// <summary>
            /// Holds the arguments of start plus the actor's own reference, so they are available
            /// once the continuation is invoked with the logger.
            /// </summary>
            public IActorRefFactory parent;
            public IActorRef<CalculationTypes.CalculationMsg> calcActor;
            public IActorRef<object> recv;
            public FSharpOption<IActorRef<ResultsRehydrationProgress>> progressRecv;
            public InstrumentActions.Actions actions;
            public LegacyExperimentP2D.LegacyRehydrationInfo rehydrationInfo;
            public IActorRef<object> self;

            internal StartContinuation(IActorRefFactory parent, IActorRef<CalculationTypes.CalculationMsg> calcActor, IActorRef<object> recv, FSharpOption<IActorRef<ResultsRehydrationProgress>> progressRecv, InstrumentActions.Actions actions, LegacyExperimentP2D.LegacyRehydrationInfo rehydrationInfo, IActorRef<object> self)
            {
                this.parent = parent;
                this.calcActor = calcActor;
                this.recv = recv;
                this.progressRecv = progressRecv;
                this.actions = actions;
                this.rehydrationInfo = rehydrationInfo;
                this.self = self;
            }
        }

        /// <summary>
        /// Progress notifications for the optional progress receiver: a start marker, an
        /// in-progress percentage, done and cancel. Cases without data are shared singletons; only
        /// RehydrationInProgress carries a value and is allocated for each message.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable()]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class ResultsRehydrationProgress : IEquatable<ResultsRehydrationProgress>, System.Collections.IStructuralEquatable, IComparable<ResultsRehydrationProgress>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The tag numbers also give the case order used by CompareTo: Start &lt; InProgress
            /// &lt; Done &lt; Cancel.
            /// </summary>
            public static class Tags { public const int RehydrationStart = 0; public const int RehydrationInProgress = 1; public const int RehydrationDone = 2; public const int RehydrationCancel = 3; }
            /// <summary>
            /// Case number identifying which of the four cases an instance is; it is set once in
            /// the constructor.
            /// </summary>
            internal readonly int _tag;

            internal static readonly ResultsRehydrationProgress _unique_RehydrationStart = new ResultsRehydrationProgress(0);

            internal static readonly ResultsRehydrationProgress _unique_RehydrationDone = new ResultsRehydrationProgress(2);

            internal static readonly ResultsRehydrationProgress _unique_RehydrationCancel = new ResultsRehydrationProgress(3);

            internal ResultsRehydrationProgress(int _tag) {
                this._tag = _tag;
            }

            public static ResultsRehydrationProgress RehydrationStart => _unique_RehydrationStart;

            public bool IsRehydrationStart => Tag == 0;

            /// <summary>
            /// Allocates a new instance on each call. handleMessages sends it with a percentage
            /// between 0 and 100.
            /// </summary>
            public static ResultsRehydrationProgress NewRehydrationInProgress(double item)
            {
                return new RehydrationInProgress(item);
            }

            public bool IsRehydrationInProgress => Tag == 1;

            public static ResultsRehydrationProgress RehydrationDone => _unique_RehydrationDone;

            public bool IsRehydrationDone => Tag == 2;

            public static ResultsRehydrationProgress RehydrationCancel => _unique_RehydrationCancel;

            public bool IsRehydrationCancel => Tag == 3;

            public int Tag => _tag;

            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ResultsRehydrationProgress, string>, Unit, string, string, ResultsRehydrationProgress>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ResultsRehydrationProgress, string>, Unit, string, string, ResultsRehydrationProgress>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by case tag, returning the tag difference (Done against Start gives 2 -
            /// 0 = 2). Two in-progress values are then ordered by percentage. A null instance sorts
            /// before any non-null one, and two nulls are equal.
            /// </summary>
            public int CompareTo(ResultsRehydrationProgress obj) {
                if ((object)this != null) {
                    if (obj != null) {
                        int index = _tag, objIndex = obj._tag;
                        if (index == objIndex) {
                            if (Tag == 1) {
                                var comp = LanguagePrimitives.GenericComparer;
                                double x = ((RehydrationInProgress)this).item;
                                double y = ((RehydrationInProgress)obj).item;
                                if (x < y) return -1;
                                if (x > y) return 1;
                                if (x == y) return 0;
                                // Reached only when none of less, greater or equal holds, which
                                // means at least one value is NaN. The generic comparer then
                                // decides.
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                            } else {
                                return 0;
                            }
                        }
                        else
                        {
                            return index - objIndex;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Throws InvalidCastException if obj is not a ResultsRehydrationProgress. A null obj
            /// passes the cast and is handled by the typed overload.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo((ResultsRehydrationProgress)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but the caller's comparer decides the NaN
            /// fallback.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                var objCell = (ResultsRehydrationProgress)obj;
                if ((object)this != null) {
                    if (objCell != null) {
                        int index = _tag, objIndex = objCell._tag;
                        if (index == objIndex) {
                            if (Tag == 1) {
                                double x = ((RehydrationInProgress)this).item;
                                double y = ((RehydrationInProgress)objCell).item;
                                if (x < y) return -1;
                                if (x > y) return 1;
                                if (x == y) return 0;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        else
                        {
                            return index - objIndex;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (objCell != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Cases without data hash to their tag (0, 2 or 3). An in-progress value mixes its
            /// percentage's hash into a seed of 1 using shifts, so equal percentages give equal
            /// hashes.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    int hashCode = 0;
                    if (Tag == 1) {
                        var x = (RehydrationInProgress)this;
                        hashCode = 1;
                        hashCode = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, x.item) + ((hashCode << 6) + (hashCode >> 2)));
                        return hashCode;
                    } else {
                        return _tag;
                    }
                } else {
                    return 0;
                }
            }

            /// <summary>
            /// Uses F#'s default generic equality comparer for the structural hash.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality: both must be the same case and, for in-progress, have equal
            /// percentages under ==, so NaN never equals NaN here. An obj of another type is
            /// unequal.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    var objCell = obj as ResultsRehydrationProgress;
                    if (objCell != null) {
                        int thisTag = _tag, objTag = objCell._tag;
                        if (thisTag == objTag) {
                            if (Tag == 1) {
                                var x = (RehydrationInProgress)this;
                                var y = (RehydrationInProgress)objCell;
                                return x.item == y.item;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Like the structural version, but it falls back to double.Equals, so two NaN
            /// percentages count as equal here.
            /// </summary>
            public bool Equals(ResultsRehydrationProgress obj) {
                if ((object)this != null) {
                    if (obj != null) {
                        int index = _tag, objIndex = obj._tag;
                        if (index == objIndex) {
                            if (Tag == 1) {
                                var x = (RehydrationInProgress)this;
                                var y = (RehydrationInProgress)obj;
                                return (x.item == y.item) || x.item.Equals(y.item);
                            } else {
                                return true;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Null and objects of other types are unequal; everything else goes to the typed
            /// Equals.
            /// </summary>
            public sealed override bool Equals(object obj) {
                var objCell = obj as ResultsRehydrationProgress;
                if (objCell != null) {
                    return this.Equals(objCell);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// The only case with data: a completion percentage that handleMessages computes as the
            /// finished share of the total times 100.
            /// </summary>
            [Serializable]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [System.Diagnostics.DebuggerTypeProxy(typeof(RehydrationInProgressDebugView))]
            public class RehydrationInProgress : ResultsRehydrationProgress
            {
                internal readonly double item;
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public double Item => item;
                internal RehydrationInProgress(double item) : base(1) {
                    this.item = item;
                }
            }

            /// <summary>
            /// Debugger view that exposes just the percentage.
            /// </summary>
            internal class RehydrationInProgressDebugView
            {
                internal RehydrationInProgress _obj;
                public RehydrationInProgressDebugView(RehydrationInProgress obj) { _obj = obj; }
                public double Item => _obj.item;
            }
        }

        /// <summary>
        /// Single-valued message that asks the rehydration actor to cancel; handleMessages also
        /// forwards the same instance to the receiver. Every instance compares and hashes as equal,
        /// so Instance is the only value needed.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable()]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Stop : System.IEquatable<ResultsRehydrationActor.Stop>, System.Collections.IStructuralEquatable, System.IComparable<ResultsRehydrationActor.Stop>, System.IComparable, System.Collections.IStructuralComparable
        {
            public static class Tags { public const int Stop = 0; }
            internal static readonly ResultsRehydrationActor.Stop _unique_Stop = new ResultsRehydrationActor.Stop();

            internal Stop() {
            }

            public static ResultsRehydrationActor.Stop Instance => _unique_Stop;

            public int Tag => 0;

            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ResultsRehydrationActor.Stop, string>, Unit, string, string, ResultsRehydrationActor.Stop>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ResultsRehydrationActor.Stop, string>, Unit, string, string, ResultsRehydrationActor.Stop>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Any two non-null Stops compare as 0; null sorts first.
            /// </summary>
            public int CompareTo(ResultsRehydrationActor.Stop obj) {
                if (this != null) {
                    if (obj != null) {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            public int CompareTo(object obj) {
                return this.CompareTo((ResultsRehydrationActor.Stop)obj);
            }

            public int CompareTo(object obj, System.Collections.IComparer comp) {
                var objCell = (ResultsRehydrationActor.Stop)obj;
                if (this != null) {
                    if ((ResultsRehydrationActor.Stop)obj != null) {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if ((ResultsRehydrationActor.Stop)objCell != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Constant hash, because every Stop is equal to every other.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    return 0;
                } else {
                    return 0;
                }
            }

            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// True for any Stop and false for anything else.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    if (obj is ResultsRehydrationActor.Stop) {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public bool Equals(ResultsRehydrationActor.Stop obj) {
                if (this != null) {
                    return obj != null;
                }
                else
                {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj) {
                var objCell = obj as ResultsRehydrationActor.Stop;
                if (objCell != null) {
                    return this.Equals(objCell);
                }
                else
                {
                    return false;
                }
            }
        }

        internal static partial class Private
        {
            /// <summary>
            /// Field-by-field equality for State under a supplied comparer. Fields are checked in
            /// declaration order, and the check stops at the first mismatch. An obj that is not a
            /// State is unequal. State.Equals(object, comparer) delegates here.
            /// </summary>
            internal static bool stateEquals(State _this, object obj, System.Collections.IEqualityComparer comp, Unit unitVar1)
            {
                State objCell = obj as State;
                if (objCell != null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<object>>(comp, _this._recv, objCell._recv))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<IActorRef<ResultsRehydrationProgress>>>(comp, _this._progressRecv, objCell._progressRecv))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<object>>(comp, _this._pauseTimeoutActor, objCell._pauseTimeoutActor))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<CalculationTypes.CalculationMsg>>(comp, _this._calcActor, objCell._calcActor))
                                {
                                    FSharpList<CalcMeasurement.MeasurementInfo> i = _this._calcInfo;
                                    FSharpList<CalcMeasurement.MeasurementInfo> i1 = objCell._calcInfo;
                                    // The lists are compared element by element with the same
                                    // comparer.
                                    if (i.Equals((object)i1, comp))
                                    {
                                        if (_this._noOfMeasurementsToCalc == objCell._noOfMeasurementsToCalc)
                                        {
                                            FSharpList<Measurement> i2 = _this._measurements;
                                            FSharpList<Measurement> i3 = objCell._measurements;
                                            return i2.Equals((object)i3, comp);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Single-valued result that handleMessages returns once all pending results have
            /// arrived. startCalculations discards it, so it only marks completion.
            /// </summary>
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable()]
            [CompilationMapping(SourceConstructFlags.SumType)]
            internal sealed class MessageResult : System.IEquatable<ResultsRehydrationActor.Private.MessageResult>, System.Collections.IStructuralEquatable, System.IComparable<ResultsRehydrationActor.Private.MessageResult>, System.IComparable, System.Collections.IStructuralComparable
            {
                public static class Tags { public const int MessageResult = 0; }
                internal static readonly ResultsRehydrationActor.Private.MessageResult _unique_MessageResult = new ResultsRehydrationActor.Private.MessageResult();

                internal MessageResult()
                {
                }

                internal static ResultsRehydrationActor.Private.MessageResult Instance => _unique_MessageResult;

                internal int Tag => 0;

                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MessageResult, string>, Unit, string, string, MessageResult>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MessageResult, string>, Unit, string, string, MessageResult>("%+A")).Invoke(this);
                }

                public int CompareTo(MessageResult obj) {
                    if (this != null) {
                        if (obj != null) {
                            return 0;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }

                public int CompareTo(object obj) {
                    return this.CompareTo((MessageResult)obj);
                }

                public int CompareTo(object obj, System.Collections.IComparer comp) {
                    MessageResult objCell = (MessageResult)obj;
                    if (this != null) {
                        if ((MessageResult)obj != null) {
                            return 0;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else if ((MessageResult)objCell != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }

                /// <summary>
                /// Constant hash, because all values are equal.
                /// </summary>
                public int GetHashCode(System.Collections.IEqualityComparer comp) {
                    if (this != null) {
                        return 0;
                    } else {
                        return 0;
                    }
                }

                public sealed override int GetHashCode() {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                    if (this != null) {
                        if (obj is ResultsRehydrationActor.Private.MessageResult) {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return obj == null;
                    }
                }

                public bool Equals(MessageResult obj) {
                    if (this != null) {
                        return obj != null;
                    }
                    else
                    {
                        return obj == null;
                    }
                }

                public sealed override bool Equals(object obj) {
                    MessageResult objCell = obj as ResultsRehydrationActor.Private.MessageResult;
                    if (objCell != null) {
                        return this.Equals(objCell);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Immutable snapshot of the message loop: reply targets, the calculation actor, the
            /// descriptions still pending, the starting count used for percentages and the
            /// measurements gathered so far. handleMessages builds a new State for each processed
            /// result instead of changing this one.
            /// </summary>
            [Serializable()]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed class State : System.IEquatable<ResultsRehydrationActor.Private.State>, System.Collections.IStructuralEquatable, System.IComparable<ResultsRehydrationActor.Private.State>, System.IComparable, System.Collections.IStructuralComparable
            {
                /// <summary>
                /// Receives the sorted measurement list on completion, or Stop on cancellation.
                /// </summary>
                internal IActorRef<object> _recv;

                /// <summary>
                /// Optional; None (null) means no progress messages are sent.
                /// </summary>
                internal FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>> _progressRecv;

                /// <summary>
                /// Receives the stop-without-resume request when the loop is cancelled.
                /// </summary>
                internal IActorRef<object> _pauseTimeoutActor;

                internal IActorRef<CalculationTypes.CalculationMsg> _calcActor;

                /// <summary>
                /// Descriptions still awaiting a result. An entry is removed when its result
                /// arrives, whether or not it succeeded, and an empty list ends the loop.
                /// </summary>
                internal FSharpList<CalcMeasurement.MeasurementInfo> _calcInfo;

                /// <summary>
                /// Length of calcInfo at the start, carried unchanged into every new State; it is
                /// the denominator for progress percentages.
                /// </summary>
                internal int _noOfMeasurementsToCalc;

                /// <summary>
                /// Built by prepending, so it is newest first until it is sorted by timestamp
                /// before sending.
                /// </summary>
                internal FSharpList<Measurement> _measurements;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal IActorRef<object> recv {
                    get {
                        return this._recv;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>> progressRecv {
                    get {
                        return this._progressRecv;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal IActorRef<object> pauseTimeoutActor {
                    get {
                        return this._pauseTimeoutActor;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal IActorRef<CalculationTypes.CalculationMsg> calcActor {
                    get {
                        return this._calcActor;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal FSharpList<CalcMeasurement.MeasurementInfo> calcInfo {
                    get {
                        return this._calcInfo;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                internal int noOfMeasurementsToCalc {
                    get {
                        return this._noOfMeasurementsToCalc;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                internal FSharpList<Measurement> measurements {
                    get {
                        return this._measurements;
                    }
                }

                internal State(IActorRef<object> recv, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>> progressRecv, IActorRef<object> pauseTimeoutActor, IActorRef<CalculationTypes.CalculationMsg> calcActor, FSharpList<CalcMeasurement.MeasurementInfo> calcInfo, int noOfMeasurementsToCalc, FSharpList<Measurement> measurements)
                {
                    this._recv = recv;
                    this._progressRecv = progressRecv;
                    this._pauseTimeoutActor = pauseTimeoutActor;
                    this._calcActor = calcActor;
                    this._calcInfo = calcInfo;
                    this._noOfMeasurementsToCalc = noOfMeasurementsToCalc;
                    this._measurements = measurements;
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Compares recv, progressRecv and pauseTimeoutActor in turn with the generic
                /// comparer and returns at the first difference. When the third comparison is not
                /// negative, compareRemaining receives it along with both states.
                /// </summary>
                public int CompareTo(State obj) {
                    if (this != null) {
                        if (obj != null) {
                            int i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<object>>(LanguagePrimitives.GenericComparer, this._recv, obj._recv);
                            if (i < 0) {
                                return i;
                            } else if (i > 0) {
                                return i;
                            } else {
                                int i_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>>(LanguagePrimitives.GenericComparer, this._progressRecv, obj._progressRecv);
                                if (i_1 < 0) {
                                    return i_1;
                                } else if (i_1 > 0) {
                                    return i_1;
                                } else {
                                    int i_2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<object>>(LanguagePrimitives.GenericComparer, this._pauseTimeoutActor, obj._pauseTimeoutActor);
                                    if (i_2 < 0) {
                                        return i_2;
                                    } else {
                                        return ResultsRehydrationActor.Private.compareRemaining(this, obj, i_2, null);
                                    }
                                }
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }

                public int CompareTo(object obj) {
                    return this.CompareTo((State)obj);
                }

                /// <summary>
                /// Same sequence as the typed overload, using the caller's comparer throughout.
                /// </summary>
                public int CompareTo(object obj, System.Collections.IComparer comp) {
                    State objCell = (State)obj;
                    if (this != null) {
                        if ((State)obj != null) {
                            int i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<object>>(comp, this._recv, objCell._recv);
                            if (i < 0) {
                                return i;
                            } else if (i > 0) {
                                return i;
                            } else {
                                int i_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>>(comp, this._progressRecv, objCell._progressRecv);
                                if (i_1 < 0) {
                                    return i_1;
                                } else if (i_1 > 0) {
                                    return i_1;
                                } else {
                                    int i_2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<object>>(comp, this._pauseTimeoutActor, objCell._pauseTimeoutActor);
                                    if (i_2 < 0) {
                                        return i_2;
                                    } else {
                                        return ResultsRehydrationActor.Private.compareRemainingWith(comp, this, objCell, i_2, null);
                                    }
                                }
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else if ((State)objCell != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }

                /// <summary>
                /// Combines field hashes starting from the last field, measurements, and ending
                /// with recv. Each step mixes the running hash with shifts, so every field affects
                /// the result.
                /// </summary>
                public int GetHashCode(System.Collections.IEqualityComparer comp) {
                    if (this != null) {
                        int hashCode = 0;
                        hashCode = -1640531527 + (this._measurements.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
                        hashCode = -1640531527 + (this._noOfMeasurementsToCalc + ((hashCode << 6) + (hashCode >> 2)));
                        hashCode = -1640531527 + (this._calcInfo.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
                        hashCode = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<CalculationTypes.CalculationMsg>>(comp, this._calcActor) + ((hashCode << 6) + (hashCode >> 2)));
                        hashCode = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<object>>(comp, this._pauseTimeoutActor) + ((hashCode << 6) + (hashCode >> 2)));
                        hashCode = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>>(comp, this._progressRecv) + ((hashCode << 6) + (hashCode >> 2)));
                        hashCode = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<object>>(comp, this._recv) + ((hashCode << 6) + (hashCode >> 2)));
                        return hashCode;
                    } else {
                        return 0;
                    }
                }

                public sealed override int GetHashCode() {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                    if (this != null) {
                        return ResultsRehydrationActor.Private.stateEquals(this, obj, comp, null);
                    } else {
                        return obj == null;
                    }
                }

                /// <summary>
                /// Same field order as stateEquals, but each field uses default equality.
                /// </summary>
                public bool Equals(State obj) {
                    if (this != null) {
                        if (obj != null) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<object>>(this._recv, obj._recv)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>>(this._progressRecv, obj._progressRecv)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<object>>(this._pauseTimeoutActor, obj._pauseTimeoutActor)) {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<CalculationTypes.CalculationMsg>>(this._calcActor, obj._calcActor)) {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<CalcMeasurement.MeasurementInfo>>(this._calcInfo, obj._calcInfo)) {
                                                if (this._noOfMeasurementsToCalc == obj._noOfMeasurementsToCalc) {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Measurement>>(this._measurements, obj._measurements);
                                                } else {
                                                    return false;
                                                }
                                            } else {
                                                return false;
                                            }
                                        } else {
                                            return false;
                                        }
                                    } else {
                                        return false;
                                    }
                                } else {
                                    return false;
                                }
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return obj == null;
                    }
                }

                public sealed override bool Equals(object obj) {
                    State objCell = obj as State;
                    if (objCell != null) {
                        return this.Equals(objCell);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Converts the calculation-side ELS description plus one measurement's computed
            /// results into the stored ELS data record. The center frequency is taken from the ELS
            /// constants.
            /// </summary>
            internal static ElsDataAndResults toElsDataAndResults(CalcMeasurement.MeasurementResults measRes, CalcMeasurement.ElsInfo elsInfo)
            {
                // toMeasurementEFieldMode maps the calculation field mode; a missing mode stays
                // None.
                FSharpOption<ElsEFieldMode> _eFieldMode = elsInfo.eFieldMode == null ? null : FSharpOption<ElsEFieldMode>.Some(toMeasurementEFieldMode(elsInfo.eFieldMode.Value));
                double _conductivity = elsInfo.conductivity;
                FSharpOption<ElsData> _mobilityData = elsInfo.mobilityData == null ? null : FSharpOption<ElsData>.Some(new ElsData(elsInfo.mobilityData.Value.readings, elsInfo.mobilityData.Value.frequencies));
                bool _elsDetectorIsSaturated = elsInfo.elsDetectorIsSaturated;
                FSharpOption<ElsData> _radiusData = elsInfo.radiusData == null ? null : FSharpOption<ElsData>.Some(new ElsData(elsInfo.radiusData.Value.readings, elsInfo.radiusData.Value.frequencies));
                ElectrodeInfo _electrodes = new ElectrodeInfo(elsInfo.electrodeDistance, elsInfo.electrodeArea, elsInfo.phaseFactor);
                double _centerFrequency = elsInfo.constants.centerFrequency;
                var measRes_els = measRes.els;
                FSharpResult<ElsResults, string> _results;
                // Only a successful calculation gives Ok. A failure keeps its message as Error,
                // and results that were never calculated become Error with a fixed message, so the
                // record always states why ELS results are missing.
                if (!(measRes_els is OptionalCalculation<ElsResults>.CalculationFailed)) {
                    if (measRes_els.IsNotCalculated) { _results = FSharpResult<ElsResults, string>.NewError("ELS results not calculated"); } else {
                        var elsData = (OptionalCalculation<ElsResults>.CalculationSucceeded)measRes_els;
                        _results = FSharpResult<ElsResults, string>.NewOk(elsData.Item);
                    }
                } else {
                    var ex = (OptionalCalculation<ElsResults>.CalculationFailed)measRes_els;
                    _results = FSharpResult<ElsResults, string>.NewError(ex.Item);
                }
                return new ElsDataAndResults(_conductivity, _eFieldMode, _radiusData, _mobilityData, _electrodes, _centerFrequency, _elsDetectorIsSaturated, _results);
            }

            /// <summary>
            /// Message loop. Each call either finishes, when no descriptions remain, or waits for
            /// one message and returns a new call of itself with an updated State. Results for
            /// unknown indexes and any unrecognized messages leave the state unchanged.
            /// </summary>
            internal static ActionBase<MessageResult, SimpleExtra> handleMessages(State state)
            {
                return bindBase(Fn((IActorRef<object> self) => {
                    return bindBase(Fn((Logger log) => {
                        // TailOrNull is null only for the empty F# list, so this tests that
                        // nothing is pending. If calcInfo was empty from the start, the empty
                        // measurement list is sent immediately.
                        if (state.calcInfo.TailOrNull == null) {
                            // Measurements are collected newest first by arrival. Sorting by
                            // timestamp gives the receiver chronological order whatever order the
                            // calculations finished in.
                            state.recv.Retype<FSharpList<Measurement>>().Tell(ListModule.SortBy(Fn((Measurement meas) => meas.timestamp), state.measurements), ActorCell.GetCurrentSelfOrNoSender());
                            if (state.progressRecv != null) {
                                state.progressRecv.Value.Tell(ResultsRehydrationProgress.RehydrationDone, ActorCell.GetCurrentSelfOrNoSender());
                            }
                            return SimpleActor.Return<MessageResult, SimpleExtra>(MessageResult.Instance);
                        }
                        // Receive.Any accepts any message; the type tests below choose the
                        // handling.
                        return bindBase(Fn((object message) => {
                            if (message is MeasurementResultMsg result) {
                                // The result id carries the measIndex used when the calculation
                                // was started. If nothing matches, for example a repeated result
                                // for an index already removed, the error is logged and the state
                                // is kept.
                                var measInfo_ = ListModule.TryFind(Fn((CalcMeasurement.MeasurementInfo i) => i.measIndex == (long)result.id.index), state.calcInfo);
                                if (measInfo_ == null) {
                                    log.Error($"No calc info for index {result.id.index}");
                                    return handleMessages(state);
                                }
                                var measInfo_value = measInfo_.Value;
                                var result_result = result.result;
                                // Failed, cancelled and error results are logged and their
                                // description is dropped, so the loop can still finish. No
                                // measurement is added and no progress is sent for them, but they
                                // count toward the next reported percentage.
                                if (result_result is MeasurementCalcResult.Failed calcRes_1) {
                                    var exception_ = calcRes_1.Item;
                                    log.Error($"An exception was thrown during results rehydration: {exception_}");
                                    var newInfo_2 = ListModule.Filter(Fn((CalcMeasurement.MeasurementInfo i) => !(i.measIndex == (long)result.id.index)), state.calcInfo);
                                    return handleMessages(new State(state.recv, state.progressRecv, state.pauseTimeoutActor, state.calcActor, newInfo_2, state.noOfMeasurementsToCalc, state.measurements));
                                }
                                if (result_result.IsCancelled) {
                                    log.Error("A calculation was cancelled during results rehydration");
                                    var newInfo_3 = ListModule.Filter(Fn((CalcMeasurement.MeasurementInfo i) => !(i.measIndex == (long)result.id.index)), state.calcInfo);
                                    return handleMessages(new State(state.recv, state.progressRecv, state.pauseTimeoutActor, state.calcActor, newInfo_3, state.noOfMeasurementsToCalc, state.measurements));
                                }
                                // At this point the result is neither Failed nor Cancelled, so the
                                // cast treats Success as the only remaining case.
                                var calcRes = (MeasurementCalcResult.Success)result_result;
                                var calcRes_Item = calcRes.Item;
                                if (calcRes_Item.IsError) {
                                    var err = calcRes_Item.ErrorValue;
                                    log.Error($"A calculation error occurred during results rehydration: {err}");
                                    var newInfo_ = ListModule.Filter(Fn((CalcMeasurement.MeasurementInfo i) => !(i.measIndex == (long)result.id.index)), state.calcInfo);
                                    return handleMessages(new State(state.recv, state.progressRecv, state.pauseTimeoutActor, state.calcActor, newInfo_, state.noOfMeasurementsToCalc, state.measurements));
                                }
                                var rawData = calcRes_Item.ResultValue;
                                DateTime timestamp_;
                                // The timestamp comes from the first acquisition. With no
                                // acquisitions, the local current time is used, which places this
                                // measurement by its rehydration time when sorting.
                                if (rawData.acquisitions.Length > 0) {
                                    timestamp_ = rawData.acquisitions.Head.timestamp;
                                } else {
                                    timestamp_ = DateTime.Now;
                                }
                                var cumulants_ = rawData.cumulants;
                                var regularization_ = rawData.regularization;
                                var molarMass_ = rawData.molarMass;
                                var particleConcentration_ = rawData.particleConcentration;
                                var dataQuality_ = rawData.dataQuality;
                                var acquisitions_ = rawData.acquisitions;
                                var turbidity_ = rawData.turbidity;
                                var elsInfo_ = measInfo_value.els;
                                // ELS data is included only when the stored description had ELS
                                // info.
                                var elsDataAndResults_ = elsInfo_ == null ? null : FSharpOption<ElsDataAndResults>.Some(toElsDataAndResults(rawData, elsInfo_.Value));
                                var rawData_elsAveragedResults = rawData.elsAveragedResults;
                                FSharpOption<ElsAveragedResults> elsAveragedResults;
                                // Failed and not-calculated averaged ELS results both become None,
                                // so the reason is not kept, unlike the per-measurement ELS
                                // results above.
                                if (!(rawData_elsAveragedResults is OptionalCalculation<ElsAveragedResults>.CalculationFailed)) {
                                    if (rawData_elsAveragedResults.IsNotCalculated) {
                                        elsAveragedResults = null;
                                    } else {
                                        var elsAveragedResults_ = (OptionalCalculation<ElsAveragedResults>.CalculationSucceeded)rawData_elsAveragedResults;
                                        elsAveragedResults = FSharpOption<ElsAveragedResults>.Some(elsAveragedResults_.Item);
                                    }
                                } else {
                                    elsAveragedResults = null;
                                }
                                // The last two constructor arguments are passed as None (null).
                                var data_ = new Measurement(timestamp_, cumulants_, regularization_, molarMass_, particleConcentration_, dataQuality_, acquisitions_, turbidity_, elsDataAndResults_, elsAveragedResults, measInfo_value.pressurization, null, null);
                                var newInfo_1 = ListModule.Filter(Fn((CalcMeasurement.MeasurementInfo i) => !(i.measIndex == (long)result.id.index)), state.calcInfo);
                                ActionBase<Unit, SimpleExtra> progressAction_;
                                // The percentage is the share of descriptions no longer pending.
                                // Example: with 4 to calculate and 1 left after removing this one,
                                // (4 - 1) / 4 * 100 = 75; if one earlier result had failed and 2
                                // were left, it would be 50. The check avoids dividing by zero.
                                if (state.noOfMeasurementsToCalc > 0) {
                                    var percentage_ = (double)(state.noOfMeasurementsToCalc - newInfo_1.Length) / (double)state.noOfMeasurementsToCalc * 100.0;
                                    if (state.progressRecv != null) {
                                        state.progressRecv.Value.Tell(ResultsRehydrationProgress.NewRehydrationInProgress(percentage_), ActorCell.GetCurrentSelfOrNoSender());
                                    }
                                    progressAction_ = SimpleActor.Zero<SimpleExtra>();
                                } else {
                                    progressAction_ = SimpleActor.Zero<SimpleExtra>();
                                }
                                // Continues with this measurement prepended and its description
                                // removed.
                                return bindBase(Fn((Unit unitVar) => {
                                    return handleMessages(new State(state.recv, state.progressRecv, state.pauseTimeoutActor, state.calcActor, newInfo_1, state.noOfMeasurementsToCalc, FSharpList<Measurement>.Cons(data_, state.measurements)));
                                }), progressAction_);
                            } else if (message is Stop) {
                                // On Stop, the For below first sends a Cancel to the calculation
                                // actor for every still-pending description. The pause-timeout
                                // actor is then told to stop without resuming monitoring, the
                                // receiver gets Stop instead of results, the progress receiver
                                // gets RehydrationCancel, and the actor stops.
                                return bindBase(Fn((Unit unitVar) => {
                                    state.pauseTimeoutActor.Retype<PauseDataStreamTimeoutMonitoringMsg>().Tell(PauseDataStreamTimeoutMonitoringMsg.StopWithoutResumeTimeoutMonitoringAction, ActorCell.GetCurrentSelfOrNoSender());
                                    state.recv.Retype<Stop>().Tell(Stop.Instance, ActorCell.GetCurrentSelfOrNoSender());
                                    if (state.progressRecv != null) {
                                        state.progressRecv.Value.Tell(ResultsRehydrationProgress.RehydrationCancel, ActorCell.GetCurrentSelfOrNoSender());
                                    }
                                    return stop<MessageResult, SimpleExtra>();
                                }), SimpleActor.For<CalcMeasurement.MeasurementInfo>(state.calcInfo, Fn((CalcMeasurement.MeasurementInfo info) => {
                                    state.calcActor.Tell(CalculationTypes.CalculationMsg.NewCancel(CalculationTypes.CalculationId.Make<object>(self, (ulong)info.measIndex)), ActorCell.GetCurrentSelfOrNoSender());
                                    return SimpleActor.Zero<SimpleExtra>();
                                })));
                            } else {
                                // Any other message is ignored, and the loop waits again with the
                                // same state.
                                return handleMessages(state);
                            }
                        }), (ActionBase<object, SimpleExtra>)SimpleActions.Receive.Any());
                    }), getLogger<SimpleExtra>());
                }), getActor<object, SimpleExtra>());
            }
        }
    }
}
