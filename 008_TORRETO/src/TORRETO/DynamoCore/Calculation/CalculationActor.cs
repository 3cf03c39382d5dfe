/*
 * Runs calculations for an actor as cancellable background tasks and tracks their cancellation
 * tokens in an immutable state. start spawns the actor with Private.start as its first behaviour
 * and registers a stop hook that cancels the root token. handleMessages processes each message and
 * passes a new State into the next behaviour for each Start, Cancel, CalcDone or Terminated
 * message. Tokens form a three-level chain: the root cancelAll, one linked source per receiving
 * actor, and one linked source per calculation id, so cancelling any level cancels everything
 * below it. Task completions go to reportTaskResult off the actor thread, and each receiver is
 * watched so its termination cancels its work.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.AkkaUtilities.SimplePersist;
using Microsoft.FSharp.Control;
using NLog;
// ReSharper disable RedundantTypeArgumentsOfMethod
// ReSharper disable LocalizableElement

namespace TORRETO.DynamoCore.Calculation
{
    using static CalculationTypes;
    using static CalculationTypes.CalculationMsg;

    public static partial class CalculationActor
    {
        /// <summary>
        /// Spawns the "calculations" actor under parent and returns it typed to CalculationMsg.
        /// Internally it accepts any object, so CalcDone and Terminated messages reach the same
        /// handler.
        /// </summary>
        public static IActorRef<CalculationMsg> start(IActorRefFactory parent)
        {
            // The state is kept in a local because the stop hook below cancels its cancelAll.
            // Every later state built by GetCalcTokenSource and the Cancel methods reuses this
            // same source, so that one Cancel call reaches every receiver and calculation token
            // linked under it.
            var initState = new Private.State(
                new CancellationTokenSource(),
                MapModule.Empty<IActorRef, CancellationTokenSource>(),
                MapModule.Empty<CalculationId, CancellationTokenSource>());

            // The restart handler is passed as Some, so a restart is decided by Private.onRestart
            // from the restart context, the current state, the exception and the message.
            var actor = Simple.Start<Private.State, object>(
                parent, "calculations", initState,
                FuncConvert.FromFunc<Context, Private.State, Tuple<FSharpFunc<object, BehaviorResult<Private.State, object>>, Private.State>>(Private.start<object, object>),
                FSharpOption<FSharpFunc<RestartContext, FSharpFunc<Private.State, FSharpFunc<Exception, FSharpFunc<object, RestartAction<Private.State>>>>>>.Some(
                    FuncConvert.FromFunc<RestartContext, Private.State, Exception, object, RestartAction<Private.State>>(Private.onRestart<Private.State>)));
            // Registers a callback with parent for when the actor stops; the returned value is not
            // used further here.
            var _cancel = TORRETO.AkkaUtilities.OnStop.onStop(
                    parent, actor, FSharpFunc<Unit, Unit>.FromConverter(_ =>
                    {
                        initState.cancelAll.Cancel();
                        // Returning null stands for F# unit.
                        return null;
                    }));
            return actor.Retype<CalculationMsg>();
        }

        internal static partial class Private
        {
            #region only on update

            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed partial class State : IEquatable<State>, IStructuralEquatable
            {
                /// <summary>
                /// Root source that all states of one actor share; each receiver source is linked
                /// to its token.
                /// </summary>
                internal readonly CancellationTokenSource cancelAll;
                /// <summary>
                /// Maps each receiving actor, by untyped ref, to a source linked to cancelAll;
                /// every calculation for that receiver gets a source linked to this one.
                /// </summary>
                internal readonly FSharpMap<IActorRef, CancellationTokenSource> recvs;
                /// <summary>
                /// Maps each calculation id to the source whose token was handed to its running
                /// task.
                /// </summary>
                internal readonly FSharpMap<CalculationId, CancellationTokenSource> calcs;
                internal State(CancellationTokenSource cancelAll, 
                                FSharpMap<IActorRef, CancellationTokenSource> recvs, 
                                FSharpMap<CalculationId, CancellationTokenSource> calcs)
                {
                    this.cancelAll = cancelAll;
                    this.recvs = recvs;
                    this.calcs = calcs;
                }

                /// <summary>
                /// "%+A" prints the record with its field names using F# structured formatting.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Mixes the fields in the order calcs, recvs, cancelAll. Each step adds a fixed
                /// constant to the field's hash under comp plus the previous value shifted left 6
                /// and right 2, so the result depends on field order.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    var hc = 0;
                    hc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<CalculationId, CancellationTokenSource>>(comp, this.calcs) + ((hc << 6) + (hc >> 2)));
                    hc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<IActorRef, CancellationTokenSource>>(comp, this.recvs) + ((hc << 6) + (hc >> 2)));
                    hc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CancellationTokenSource>(comp, this.cancelAll) + ((hc << 6) + (hc >> 2)));
                    return hc;
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Returns false for null or any non-State. Otherwise it compares cancelAll, recvs
                /// and calcs in that order under comp and stops at the first mismatch.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (!(obj is State))
                        return false;
                    else
                    {
                        State other = (State)obj;
                        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CancellationTokenSource>(comp, this.cancelAll, other.cancelAll))
                            return false;
                        else if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<IActorRef, CancellationTokenSource>>(comp, this.recvs, other.recvs))
                            return false;
                        else
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<CalculationId, CancellationTokenSource>>(comp, this.calcs, other.calcs);
                    }
                }

                /// <summary>
                /// Builds an empty state with its own fresh root source, independent of the one
                /// made in start.
                /// </summary>
                internal static State Create()
                {
                    return new State(new CancellationTokenSource(), MapModule.Empty<IActorRef, CancellationTokenSource>(), MapModule.Empty<CalculationId, CancellationTokenSource>());
                }

                /// <summary>
                /// Returns the token source for calc together with the state to keep. If calc is
                /// already known, the existing source and this same state come back, so a repeated
                /// id does not start a second chain. Otherwise the receiver's source is reused, or
                /// created linked to cancelAll and stored, and a new source linked to it is stored
                /// under calc. Example: receiver R starts calculations 1 then 2; the first call
                /// adds R and 1, the second finds R and adds only 2, so cancelling R's source
                /// cancels both.
                /// </summary>
                internal Tuple<CancellationTokenSource, State> GetCalcTokenSource(IActorRef recv, CalculationId calc)
                {
                    // TryFind returns an F# option, whose None is null in C#.
                    var optCalcToken = MapModule.TryFind(calc, this.calcs);
                    if (optCalcToken == null)
                    {
                        var info = MapModule.TryFind(recv, this.recvs);

                        CancellationTokenSource tokenSource;
                        FSharpMap<IActorRef, CancellationTokenSource> recvs2;
                        if (info == null)
                        {
                            // Linking to cancelAll lets the stop hook from start cancel this
                            // receiver's work too.
                            tokenSource = CancellationTokenSource.CreateLinkedTokenSource(new[] { this.cancelAll.Token });
                            recvs2 = this.recvs.Add(recv, tokenSource);
                        }
                        else
                        {
                            tokenSource = info.Value;
                            recvs2 = this.recvs;
                        }

                        // Linking to the receiver's token lets CancelTerminated stop every
                        // calculation of that receiver with one Cancel.
                        var newCalcToken = CancellationTokenSource.CreateLinkedTokenSource(new[] { tokenSource.Token });
                        return new Tuple<CancellationTokenSource, State>
                        (
                            newCalcToken,
                            new State(this.cancelAll, recvs2, this.calcs.Add(calc, newCalcToken))
                        );
                    }
                    else
                    {
                        return new Tuple<CancellationTokenSource, State>(optCalcToken.Value, this);
                    }
                }

                /// <summary>
                /// An unknown id returns this instance unchanged. For a known id, the source is
                /// cancelled, which fires the task's token, then disposed and dropped from calcs.
                /// The receiver's source stays, since other calculations may share it.
                /// </summary>
                internal State CancelCalc(CalculationId id)
                {
                    var optCalcToken = MapModule.TryFind(id, this.calcs);
                    if (optCalcToken == null)
                    {
                        return this;
                    }
                    else
                    {
                        var calcToken = optCalcToken.Value;
                        // Cancel has to come before Dispose, because calling Cancel on a disposed
                        // source throws ObjectDisposedException.
                        calcToken.Cancel();
                        calcToken.Dispose();
                        return new State(this.cancelAll, this.recvs, this.calcs.Remove(id));
                    }
                }

                /// <summary>
                /// Cancelling the receiver's source cancels every calculation source linked to it.
                /// The source is then disposed and the receiver is removed from recvs, while the
                /// calcs map is left as is.
                /// </summary>
                internal State CancelTerminated(IActorRef act)
                {
                    var optRecTok = MapModule.TryFind(act, this.recvs);
                    // When act has no entry, a new State with the same three fields is returned,
                    // equal by value to this one.
                    if (optRecTok == null)
                        return new State(this.cancelAll, this.recvs, this.calcs);

                    var recTok = optRecTok.Value;
                    recTok.Cancel();
                    recTok.Dispose();
                    return new State(this.cancelAll, this.recvs.Remove(act), this.calcs);
                }

                #region Equality


                /// <summary>
                /// Null gives false; otherwise all three fields must be equal under F# generic
                /// equality.
                /// </summary>
                public bool Equals(State obj) => obj != null && 
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.cancelAll, obj.cancelAll) && 
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.recvs, obj.recvs) && 
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.calcs, obj.calcs);

                /// <summary>
                /// The as cast turns any non-State into null, which compares false.
                /// </summary>
                public sealed override bool Equals(object obj) => this.Equals(obj as State);

                #endregion
            }

            #endregion

            #region Log

            /// <summary>
            /// Shared logger for the actor's Debug messages.
            /// </summary>
            internal readonly static Logger log = global::DynamoCore.Calculation.CalculationActor.Logger;

            #endregion

            #region States

            #region Calc done msg

            /**
             * Type for indicating that a calculation has concluded
             **/
            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed class CalcDone : IEquatable<CalcDone>, IStructuralEquatable, IComparable<CalcDone>, IComparable, IStructuralComparable
            {
                #region Core members

                /// <summary>
                /// The calculation this message reports on; equality, hashing and ordering all
                /// depend on this field alone.
                /// </summary>
                internal readonly CalculationId id;

                internal CalcDone(CalculationId id)
                {
                    this.id = id;
                }

                #endregion

                #region comparison


                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<CalcDone, string>, Unit, string, string, CalcDone>("%+A")).Invoke(this);
                }

                /// <summary>
                /// A null argument sorts before this one and gives 1; otherwise the ids are
                /// compared with F# generic comparison.
                /// </summary>
                public int CompareTo(CalcDone obj) => obj == null ? 1 : 
                    this.id.CompareTo((object)obj.id, LanguagePrimitives.GenericComparer);

                /// <summary>
                /// A null obj reaches CompareTo(CalcDone) and gives 1; an object of another type
                /// fails the cast with InvalidCastException.
                /// </summary>
                public int CompareTo(object obj) => this.CompareTo((CalcDone)obj);

                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (CalcDone)obj;
                    return other == null ? 1 : this.id.CompareTo((object)other.id, comp);
                }

                #endregion

                #region Hash

                /// <summary>
                /// The hash is the id's hash under comp plus a fixed constant, consistent with
                /// Equals, which also looks only at the id.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp) => 
                    -1640531527 + this.id.GetHashCode(comp);

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                #endregion

                #region Equality


                /// <summary>
                /// Any non-CalcDone object, null included, compares false.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    return !(obj is CalcDone) ? 
                        false : 
                        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CalculationId>(comp, this.id, ((CalcDone)obj).id);
                }

                public bool Equals(CalcDone obj) => obj != null && 
                    this.id.Equals(obj.id);

                public sealed override bool Equals(object obj) => this.Equals(obj as CalcDone);

                #endregion
            }
            #endregion

            #endregion

            /// <summary>
            /// Gets or creates the token source for id, runs action on the thread pool with its
            /// token, and returns the updated state. The caller must keep that state, or the token
            /// can no longer be cancelled later. The continuation has no filter, so it runs whether
            /// the task completes, faults or is cancelled, and it hands the task to
            /// reportTaskResult with self, recv and id. It runs off the actor's thread, so it uses
            /// only those captured values, never the state.
            /// </summary>
            internal static State startCalc<TSelf, TResult>(
                State state, IActorRef<TSelf> self, IActorRef<CalculationResultMsg<TResult>> recv, 
                CalculationId id, FSharpFunc<CancellationToken, TResult> action)
            {
                // The state keys receivers by the untyped ref underneath the Akkling typed ref.
                var tokenAndState = state.GetCalcTokenSource(((TypedActorRef<CalculationResultMsg<TResult>>) recv).Underlying, id);
                var src = tokenAndState.Item1;
                var newState = tokenAndState.Item2;

                // The token also goes to Task.Run, so a cancellation before the task begins leaves
                // it cancelled without running action.
                var task = Task.Run(() => action.Invoke(src.Token), src.Token);
                task.ContinueWith(new Func<Task<TResult>, Unit>(
                    task0 =>
                    {
                        reportTaskResult(self, recv, id, task0);
                        return null;
                    }), TaskContinuationOptions.RunContinuationsAsynchronously);
                return newState;
            }

#region Start Calculation

            /// <summary>
            /// Starts the task for one StartCalculation and then watches its receiver, so a later
            /// Terminated message cancels that receiver's calculations. Each case yields the new
            /// state and the receiver's untyped ref.
            /// </summary>
            internal static State handleStartCalc(Context ctx, State state, StartCalculation info)
            {
                var calculation = info.calculation;
                Tuple<State, IActorRef> started;
                switch (calculation)
                {
                    case Calculation.TestCalc testCalc:
                    {
                        var calc = testCalc.Item;
                        var newState = startCalc<object, string>(
                                state, (IActorRef<object>)ctx.Self, calc.recv, info.id, 
                                FSharpFunc<CancellationToken, string>.FromConverter(cancel => 
                                    {
                                        // SignalAndWait with the token throws
                                        // OperationCanceledException on cancellation, so the task
                                        // ends cancelled instead of returning calc.result.
                                        calc.barrier.SignalAndWait(cancel);
                                        return calc.result;
                                    }
                        ));

                        var recRef = ((TypedActorRef<CalculationResultMsg<string>>) calc.recv).Underlying;
                        started = new Tuple<State, IActorRef>(newState, recRef);
                        break;
                    }
                    case Calculation.TestExc testExc:
                    {
                        var calc = testExc.Item;
                        var newState = startCalc<object, string>(
                                state, (IActorRef<object>)ctx.Self, calc.recv, info.id, 
                                FSharpFunc<CancellationToken, string>.FromConverter(cancel => 
                                        {
                                            calc.barrier.SignalAndWait(cancel);
                                            // After the barrier is passed, the task faults with
                                            // calc.result as its message, so reportTaskResult
                                            // receives a faulted task.
                                            throw new Exception(calc.result);
                                        }
                        ));

                        var recRef = ((TypedActorRef<CalculationResultMsg<string>>) calc.recv).Underlying;
                        started = new Tuple<State, IActorRef>(newState, recRef);
                        break;
                    }
                    case Calculation.TestCrash testCrash:
                    {
                        var calc = testCrash.Item;
                        // Throws on the actor's own thread before any token or watch is set up, so
                        // the exception leaves handleMessages and the actor's restart handling
                        // takes over.
                        throw new Exception(calc.result);
                    }
                    case Calculation.CuvetteCalibration cuvetteCalibration:
                    {
                        var calc = cuvetteCalibration.Item;
                        // The action ignores its token, so once running it cannot be stopped;
                        // cancellation only prevents a task that has not yet started.
                        var newState = startCalc<object, Cuvette.CalibrationResult>(
                                state, (IActorRef<object>)ctx.Self, calc.recv, info.id, FSharpFunc<CancellationToken, Cuvette.CalibrationResult>.FromConverter(_cancel => CuvetteCalculations.calculateCuvetteCalibration(calc)));

                        var recRef = ((TypedActorRef<CalculationResultMsg<Cuvette.CalibrationResult>>) calc.recv).Underlying;
                        started = new Tuple<State, IActorRef>(newState, recRef);
                        break;
                    }
                    case Calculation.SolventOffset solventOffset:
                    {
                        var calc = solventOffset.Item;
                        // As in the calibration case, the action ignores its token.
                        var newState = startCalc<object, Cuvette.CalibrationResult>(
                                state, (IActorRef<object>)ctx.Self, calc.recv, info.id, FSharpFunc<CancellationToken, Cuvette.CalibrationResult>.FromConverter(_cancel => CuvetteCalculations.calculateSolventOffset(calc)));

                        var recRef = ((TypedActorRef<CalculationResultMsg<Cuvette.CalibrationResult>>) calc.recv).Underlying;
                        started = new Tuple<State, IActorRef>(newState, recRef);
                        break;
                    }
                    default:
                    {
                        // Every case not matched above is cast to MeasurementCalculation, and any
                        // other case throws InvalidCastException here. Its receiver is a separate
                        // tuple item, not a field of the calculation.
                        var measurement = (Calculation.MeasurementCalculation) calculation;
                        var calc = measurement.Item1;
                        var recv = measurement.Item2;
                        // The result is always wrapped in Ok; an exception from
                        // calculateMeasurement faults the task and produces no Error.
                        var newState = startCalc<object, FSharpResult<Measurement.MeasurementResults, CalculationError>>(
                                state, (IActorRef<object>)ctx.Self, recv, info.id, FSharpFunc<CancellationToken, FSharpResult<Measurement.MeasurementResults, CalculationError>>.FromConverter(_cancel => 
                                            FSharpResult<Measurement.MeasurementResults, CalculationError>.NewOk(
                                                MeasurementCalculations.calculateMeasurement(calc))));

                        var recRef = ((TypedActorRef<CalculationResultMsg<FSharpResult<Measurement.MeasurementResults, CalculationError>>>) recv).Underlying;
                        started = new Tuple<State, IActorRef>(newState, recRef);
                        break;
                    }
                }

                // The watch is set after the task has started, so even a receiver that is already
                // gone has a token source, and the resulting Terminated message cancels it.
                ctx.Watch(started.Item2);
                return started.Item1;
            }

#endregion
            /// <summary>
            /// Returns the first behaviour together with the unchanged state, as the pair
            /// Simple.Start expects.
            /// </summary>
            internal static Tuple<FSharpFunc<TIn, BehaviorResult<State, TMsg>>, State> start<TIn, TMsg>(Context ctx, State state)
            {
                return new Tuple<FSharpFunc<TIn, BehaviorResult<State, TMsg>>, State>(
                    new InitialBehavior<TIn, TMsg>(ctx, state),
                    state);
            }

            internal sealed partial class InitialBehavior<TIn, TMsg> : FSharpFunc<TIn, BehaviorResult<State, TMsg>>
            {
                /// <summary>
                /// Context and state this first behaviour was built with.
                /// </summary>
                public Context ctx;
                public State state;

                internal InitialBehavior(Context ctx, State state)
                {
                    this.ctx = ctx;
                    this.state = state;
                }
            }

            /// <summary>
            /// Handles one message and returns the next behaviour. Each handled case builds a
            /// closure over the new state, so the following message is processed against it.
            /// Anything unrecognised gives NoChange, which keeps the current behaviour and state.
            /// </summary>
            internal static BehaviorResult<State, TMsg> handleMessages<TMsg>(Context ctx, State state, object msg)
            {
                if (msg is CalculationMsg calcMsg)
                {
                    // Cancelling an unknown or already finished id leaves the state unchanged.
                    if (calcMsg is CalculationMsg.Cancel cancelMsg) // Cancel
                    {
                        var info = cancelMsg.Item;
                        log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, CalculationId>("Cancelling calculation %P()", new object[] { info }, null)));
                        var cancelledState = state.CancelCalc(info);
                        return BehaviorResult<State, TMsg>.NewNewBehavior(cancelledState, FSharpFunc<TMsg, BehaviorResult<State, TMsg>>.FromConverter(
                                    nextMsg => handleMessages<TMsg>(ctx, cancelledState, nextMsg)));
                    }
                    // Stop returns BehaviorResult.Stop; this branch cancels no token itself.
                    if (calcMsg.IsStop)
                    {
                        log.Debug("Stopping");
                        return BehaviorResult<State, TMsg>.Stop;
                    }
                    // Start Calculation
                    {
                        // Any CalculationMsg other than Cancel and Stop is taken to be Start, and
                        // another case would fail this cast.
                        var info = ((CalculationMsg.Start)calcMsg).Item;
                        log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, StartCalculation>("Starting calculation %P()", new object[] { info }, null)));
                        var startedState = handleStartCalc(ctx, state, info);
                        return BehaviorResult<State, TMsg>.NewNewBehavior(
                            startedState, 
                            FSharpFunc<TMsg, BehaviorResult<State, TMsg>>.FromConverter(
                                nextMsg => handleMessages<TMsg>(ctx, startedState, nextMsg)));
                    }
                }
                if (msg is CalcDone done)
                {
                    log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, CalcDone>("calculation done: %P()", new object[] { done }, null)));
                    // The id comes from the CalcDone message, and the state that RemoveCalc
                    // returns becomes the next state.
                    var doneState = state.RemoveCalc(done.id);
                    return BehaviorResult<State, TMsg>.NewNewBehavior(doneState, FSharpFunc<TMsg, BehaviorResult<State, TMsg>>.FromConverter(nextMsg => handleMessages<TMsg>(ctx, doneState, nextMsg)));
                }
                if (msg is Terminated terminated)
                {
                    // Terminated arrives for receivers watched in handleStartCalc; an unknown ref
                    // leaves an equal state.
                    var terminatedState = state.CancelTerminated(terminated.ActorRef);
                    return BehaviorResult<State, TMsg>.NewNewBehavior(terminatedState, FSharpFunc<TMsg, BehaviorResult<State, TMsg>>.FromConverter(nextMsg => handleMessages<TMsg>(ctx, terminatedState, nextMsg)));
                }
                // Keeps the current behaviour and state.
                return BehaviorResult<State, TMsg>.NoChange;
            }
        }
    }
}
