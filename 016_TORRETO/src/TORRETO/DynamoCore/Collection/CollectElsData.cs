/*
 * Runs a two-stage ELS collection as a chain of continuation objects joined with bindBase. The
 * first stage takes a conductivity reading; the second, if a field mode can be chosen, runs a
 * series of mobility readings and ends in an ElsCollectionResults value, while RunConductivity
 * runs only the first stage and returns a ConductivityResult. Each flow stops any running
 * measurement, subscribes the workflow actor to the readings pub-sub, starts an instrument action,
 * and then loops on Receive.Any, dropping unrelated messages until a matching reading, a
 * CollectionError, a stop request or a state alarm arrives. Parameters, context and the readings
 * gathered so far pass forward in each continuation's fields. Failures send a WorkflowError to
 * ctx.parent and end with stop, and two static counters, raised with Interlocked.Increment, number
 * the measurements.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using Readings = TORRETO.DynamoCore.Instrument.Data.Readings;
using CollectionError = TORRETO.DynamoCore.Instrument.Data.Els.CollectionError;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId;
using ElsFrequencies = TORRETO.DynamoCore.Common.Measurements.ElsFrequencies;
using UserParameters = TORRETO.DynamoCore.Common.UserParameters;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using ActionError = TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError;
using MobilityStart = System.Tuple<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ElsFrequencyInfo, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;
using ConductivityStart = System.Tuple<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class CollectElsData
    {
        /// <summary>
        /// Waits for one mailbox message and hands it to ElsReadingReceived. That continuation
        /// either yields a result or calls back into this method, so any message it does not
        /// recognise is dropped and the wait starts again with the same readingNum. readingNum is
        /// the 1-based number passed to onReadingDone when an ELS reading is accepted. The action
        /// is built under SimpleExtra; collectMobilityReadings lifts it into the event-sourced
        /// workflow through persistAction.
        /// </summary>
        internal static ActionBase<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra> receiveElsReading(CollectElsData.ElsCollectionParameters parameters, int readingNum)
        {
            return bindBase<object, FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra>(new CollectElsData.ElsReadingReceived(parameters, readingNum), WAkka.Simple.Actions.Receive.Any());
        }

        /// <summary>
        /// One turn of the mobility reading loop. It waits for reading number readings.Length + 1
        /// and passes the outcome to ElsReadingResponseHandler, which may call this method again
        /// with the new reading prepended. readings is newest first: after r1 and r2 it is [r2;
        /// r1], so the next wait is for reading 3. When readingHandler is Some, each reading is
        /// also sent to that actor before it is added to the list.
        /// </summary>
        internal static ActionBase<CollectElsData.MobilityReadingsResult, Extra> collectMobilityReadings<wfResult>(CollectElsData.ElsCollectionParameters parameters, WorkflowTypes.Context<wfResult> ctx, InstrumentActions.IElsActions els, FSharpList<Readings.ElsReading> readings, FSharpOption<IActorRef<object>> readingHandler)
        {
            return bindBase<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, CollectElsData.MobilityReadingsResult, Extra>(new CollectElsData.ElsReadingResponseHandler<wfResult>(parameters, ctx, els, readings, readingHandler), WorkflowTypes.persistAction<wfResult, FSharpResult<CollectElsData.ElsReadingResponse, Exception>>(ctx, receiveElsReading(parameters, readings.Length + 1)));
        }

        /// <summary>
        /// First stops the ElsDetectorSaturated(false) notification that FieldModeChecked started,
        /// using the same self reference, and only then builds the results. The monitor is
        /// therefore shut down on both mobility outcomes, including the saturated abort. The error
        /// path in ElsReadingResponseHandler does not pass through here.
        /// </summary>
        internal static ActionBase<MeasurementTypes.ElsCollectionResults, Extra> finishMobilityMeasurement<wfResult>(WorkflowTypes.Context<wfResult> ctx, IActorRef<object> self, double conductivity, InstrumentActions.ElsFieldMode mode, ElsFrequencies mobilityFrequencies, CollectElsData.MobilityReadingsResult mobilityReadings)
        {
            return bindBase<Unit, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.ReturnCollectionResults(conductivity, mode, mobilityFrequencies, mobilityReadings), StateMonitoring.stopNotification<wfResult>(ctx, FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewElsDetectorSaturated(false), FSharpList<InstrumentSettings.StateElement>.Empty), self.Retype<StateMonitor.StateBadMsg>()));
        }

        /// <summary>
        /// Chooses the constant-current mode. ConductivityMeasured uses it when conductivity is at
        /// or above the low threshold. When adaptive calculation parameters are present,
        /// constantCurrentMode derives the mode from the conductivity, the field strength and those
        /// parameters. Otherwise a fixed amplitude of 3.0 is used, whatever the conductivity.
        /// </summary>
        internal static InstrumentActions.ElsFieldMode currentFieldMode(CollectElsData.ElsCollectionParameters parameters, double conductivity, double nominalFieldStrength)
        {
            FSharpOption<ElsReadingActor.AdaptiveElsParameters> adaptiveParameters = parameters.adaptiveElsCalcParameters;
            // An F# option is null when it is None, so this test means the parameters are present.
            if (adaptiveParameters != null)
            {
                return constantCurrentMode(conductivity, nominalFieldStrength, adaptiveParameters.Value);
            }
            return InstrumentActions.ElsFieldMode.NewConstantCurrent(3.0);
        }

        /// <summary>
        /// Chooses the constant-voltage mode. ConductivityMeasured uses it below the conductivity
        /// threshold, and only for cuvette tags 1 and 5.
        /// </summary>
        internal static InstrumentActions.ElsFieldMode voltageFieldMode(CollectElsData.ElsCollectionParameters parameters, double nominalFieldStrength)
        {
            FSharpOption<ElsReadingActor.AdaptiveElsParameters> adaptiveParameters = parameters.adaptiveElsCalcParameters;
            if (adaptiveParameters != null)
            {
                // The voltage amplitude is the field strength times the electrode distance; for
                // example, a strength of 2.0 with a distance of 0.5 gives 1.0.
                return InstrumentActions.ElsFieldMode.NewConstantVoltage(nominalFieldStrength * adaptiveParameters.Value.electrodeInfo.electrodeDistance);
            }
            // Without adaptive parameters the amplitude falls back to a fixed 2.5, ignoring
            // nominalFieldStrength.
            return InstrumentActions.ElsFieldMode.NewConstantVoltage(2.5);
        }

        /// <summary>
        /// Entry point of the full ELS collection. It fetches the running actor's own reference and
        /// starts the chain in StartCollection, which later uses that reference for subscriptions,
        /// error routing and state alarms.
        /// </summary>
        internal static ActionBase<MeasurementTypes.ElsCollectionResults, Extra> collectEls<wfResult>(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters)
        {
            return bindBase<IActorRef<object>, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.StartCollection<wfResult>(ctx, parameters), getActor<object, Extra>());
        }

        /// <summary>
        /// Immutable settings for one ELS collection, read throughout the continuation chain. They
        /// hold the interval counts, the field frequency, the cuvette type, the per-reading
        /// callback, the adaptive switches and parameters, and the threshold that selects the field
        /// mode.
        /// </summary>
        [Serializable]
        internal sealed class ElsCollectionParameters
        {
            /// <summary>
            /// Interval count used for the mobility measurement when adaptive mode is not in
            /// effect; see FieldModeChecked.
            /// </summary>
            internal uint _numIntervals;
            /// <summary>
            /// Field frequency forwarded unchanged into ElsMeasurementParameters when the mobility
            /// measurement starts.
            /// </summary>
            internal double _efieldFreq;
            /// <summary>
            /// Below the conductivity threshold, its Tag decides between voltage mode, a too-low
            /// result and an incorrect-cuvette error.
            /// </summary>
            internal CuvetteId.yz _cuvetteType;
            /// <summary>
            /// Called with the 1-based reading number each time an ELS reading is accepted, before
            /// the reading is returned to the loop.
            /// </summary>
            internal FSharpFunc<int, Unit> _onReadingDone;
            /// <summary>
            /// Adaptive mode is in effect only when this flag is true and
            /// _adaptiveElsCalcParameters is Some; either one alone is not enough.
            /// </summary>
            internal bool _adaptiveElsEnabled;
            internal double _adativeRelStdErrorThreshold;
            internal double _adativeAbsStdErrorThreshold;
            /// <summary>
            /// Used instead of _numIntervals as the interval count when adaptive mode is in effect.
            /// </summary>
            internal uint _maxCollectionPeriod;
            /// <summary>
            /// None (null) selects the fixed fallback amplitudes in both field-mode helpers and
            /// means no reading-handler child actor is created.
            /// </summary>
            internal FSharpOption<ElsReadingActor.AdaptiveElsParameters> _adaptiveElsCalcParameters;
            /// <summary>
            /// Conductivity below this value leaves the constant-current path; a value exactly
            /// equal to it still takes constant current.
            /// </summary>
            internal double _lowConductivityThreshold;
            internal uint numIntervals
            {
                get
                {
                    return this._numIntervals;
                }
            }
            internal double efieldFreq
            {
                get
                {
                    return this._efieldFreq;
                }
            }
            internal CuvetteId.yz cuvetteType
            {
                get
                {
                    return this._cuvetteType;
                }
            }
            internal FSharpFunc<int, Unit> onReadingDone
            {
                get
                {
                    return this._onReadingDone;
                }
            }
            internal bool adaptiveElsEnabled
            {
                get
                {
                    return this._adaptiveElsEnabled;
                }
            }
            internal double adativeRelStdErrorThreshold
            {
                get
                {
                    return this._adativeRelStdErrorThreshold;
                }
            }
            internal double adativeAbsStdErrorThreshold
            {
                get
                {
                    return this._adativeAbsStdErrorThreshold;
                }
            }
            internal uint maxCollectionPeriod
            {
                get
                {
                    return this._maxCollectionPeriod;
                }
            }
            internal FSharpOption<ElsReadingActor.AdaptiveElsParameters> adaptiveElsCalcParameters
            {
                get
                {
                    return this._adaptiveElsCalcParameters;
                }
            }
            internal double lowConductivityThreshold
            {
                get
                {
                    return this._lowConductivityThreshold;
                }
            }
            /// <summary>
            /// Stores each argument as given and checks nothing, so ranges and consistency between
            /// the adaptive flag and parameters are up to the caller.
            /// </summary>
            internal ElsCollectionParameters(uint numIntervals, double efieldFreq, CuvetteId.yz cuvetteType, FSharpFunc<int, Unit> onReadingDone, bool adaptiveElsEnabled, double adativeRelStdErrorThreshold, double adativeAbsStdErrorThreshold, uint maxCollectionPeriod, FSharpOption<ElsReadingActor.AdaptiveElsParameters> adaptiveElsCalcParameters, double lowConductivityThreshold)
            {
                this._numIntervals = numIntervals;
                this._efieldFreq = efieldFreq;
                this._cuvetteType = cuvetteType;
                this._onReadingDone = onReadingDone;
                this._adaptiveElsEnabled = adaptiveElsEnabled;
                this._adativeRelStdErrorThreshold = adativeRelStdErrorThreshold;
                this._adativeAbsStdErrorThreshold = adativeAbsStdErrorThreshold;
                this._maxCollectionPeriod = maxCollectionPeriod;
                this._adaptiveElsCalcParameters = adaptiveElsCalcParameters;
                this._lowConductivityThreshold = lowConductivityThreshold;
            }

            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }

            /// <summary>
            /// Equality covers the interval count, frequency, adaptive flag, both error thresholds,
            /// collection period and conductivity threshold. Cuvette type, callback and adaptive
            /// parameters are not compared, so two instances that differ only in those are equal.
            /// Doubles compare with ==, so an instance with a NaN field is not equal even to
            /// itself.
            /// </summary>
            public override bool Equals(object other)
            {
                CollectElsData.ElsCollectionParameters obj = other as CollectElsData.ElsCollectionParameters;
                if (obj != null)
                {
                    if (this._numIntervals == obj._numIntervals && this._efieldFreq == obj._efieldFreq && this._adaptiveElsEnabled == obj._adaptiveElsEnabled && this._adativeRelStdErrorThreshold == obj._adativeRelStdErrorThreshold && this._adativeAbsStdErrorThreshold == obj._adativeAbsStdErrorThreshold && this._maxCollectionPeriod == obj._maxCollectionPeriod)
                    {
                        return this._lowConductivityThreshold == obj._lowConductivityThreshold;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Sums the hashes of exactly the seven fields that Equals compares, so instances that
            /// Equals treats as equal get the same hash.
            /// </summary>
            public override int GetHashCode()
            {
                return (((((this._numIntervals.GetHashCode() + this._efieldFreq.GetHashCode()) + this._adaptiveElsEnabled.GetHashCode()) + this._adativeRelStdErrorThreshold.GetHashCode()) + this._adativeAbsStdErrorThreshold.GetHashCode()) + this._maxCollectionPeriod.GetHashCode()) + this._lowConductivityThreshold.GetHashCode();
            }

            /// <summary>
            /// Chooses the field strength given to the field-mode helpers. With adaptive on and
            /// parameters present, it is the adaptive strength through ToFloat. With adaptive off
            /// and parameters present, it is the stored nominal strength. Without parameters,
            /// whatever the flag, it is the Medium level.
            /// </summary>
            internal double GetNominalFieldStrength()
            {
                if (this.adaptiveElsEnabled)
                {
                    if (this.adaptiveElsCalcParameters != null)
                    {
                        FSharpOption<ElsReadingActor.AdaptiveElsParameters> value = this.adaptiveElsCalcParameters;
                        ElsReadingActor.AdaptiveElsParameters parameters = value.Value;
                        return (double)parameters.adaptiveFieldStrength.ToFloat();
                    }
                }
                else
                {
                    if (this.adaptiveElsCalcParameters != null)
                    {
                        FSharpOption<ElsReadingActor.AdaptiveElsParameters> value = this.adaptiveElsCalcParameters;
                        ElsReadingActor.AdaptiveElsParameters parameters = value.Value;
                        return (double)parameters.nominalFieldStrength;
                    }
                }
                // Reached when the parameters are None; for example, adaptiveElsEnabled = true
                // with None falls through the inner check to here.
                return (double)UserParameters.ElsAdaptiveFieldStrength.Medium.ToFloat();
            }
        }

        /// <summary>
        /// Outcome of waiting for one mobility reading: an ELS reading, a stop request or a
        /// saturated-detector alarm. Cases are told apart by subclass, and the two cases without
        /// data are shared singletons.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal abstract class ElsReadingResponse : IEquatable<CollectElsData.ElsReadingResponse>, IStructuralEquatable, IComparable<CollectElsData.ElsReadingResponse>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Singleton instances for the cases without data; the StopMeasurement and
            /// ElsDetectorIsSaturated properties always return these.
            /// </summary>
            internal static readonly CollectElsData.ElsReadingResponse _unique_StopMeasurement = new CollectElsData.ElsReadingResponse._StopMeasurement();
            internal static readonly CollectElsData.ElsReadingResponse _unique_ElsDetectorIsSaturated = new CollectElsData.ElsReadingResponse._ElsDetectorIsSaturated();
            internal ElsReadingResponse()
            {
            }

            /// <summary>
            /// Each reading gets a new wrapper, unlike the data-less cases.
            /// </summary>
            internal static CollectElsData.ElsReadingResponse NewElsReading(Readings.ElsReading item)
            {
                return new CollectElsData.ElsReadingResponse.ElsReading(item);
            }

            internal bool IsElsReading
            {
                get
                {
                    return this is CollectElsData.ElsReadingResponse.ElsReading;
                }
            }

            internal static CollectElsData.ElsReadingResponse StopMeasurement
            {
                get
                {
                    return CollectElsData.ElsReadingResponse._unique_StopMeasurement;
                }
            }

            internal bool IsStopMeasurement
            {
                get
                {
                    return this is CollectElsData.ElsReadingResponse._StopMeasurement;
                }
            }

            internal static CollectElsData.ElsReadingResponse ElsDetectorIsSaturated
            {
                get
                {
                    return CollectElsData.ElsReadingResponse._unique_ElsDetectorIsSaturated;
                }
            }

            internal bool IsElsDetectorIsSaturated
            {
                get
                {
                    return this is CollectElsData.ElsReadingResponse._ElsDetectorIsSaturated;
                }
            }

            /// <summary>
            /// Case index used for ordering, hashing and equality: ElsReading is 0, StopMeasurement
            /// is 1 and ElsDetectorIsSaturated is 2.
            /// </summary>
            internal int Tag
            {
                get
                {
                    int exprelsReadingResponse_param1;
                    if (this is CollectElsData.ElsReadingResponse._ElsDetectorIsSaturated)
                    {
                        exprelsReadingResponse_param1 = 2;
                    }
                    else
                    {
                        if (this is CollectElsData.ElsReadingResponse._StopMeasurement)
                        {
                            exprelsReadingResponse_param1 = 1;
                        }
                        else
                        {
                            exprelsReadingResponse_param1 = 0;
                        }
                    }
                    return exprelsReadingResponse_param1;
                }
            }

            /// <summary>
            /// Debugger display text, produced by F# structured formatting of the whole value.
            /// </summary>
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectElsData.ElsReadingResponse, string>>(new PrintfFormat<FSharpFunc<CollectElsData.ElsReadingResponse, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }

            /// <summary>
            /// Orders first by Tag, then, when both values are ELS readings, by the readings'
            /// structural comparison. Different cases return the tag difference: StopMeasurement
            /// against ElsDetectorIsSaturated gives 1 - 2 = -1. A null argument returns 1, so null
            /// sorts below any value.
            /// </summary>
            public int CompareTo(CollectElsData.ElsReadingResponse obj)
            {
                if (obj != null)
                {
                    int thisIndex = this.Tag;
                    int objIndex = obj.Tag;
                    if (thisIndex == objIndex)
                    {
                        // The tags already match, so if this is an ElsReading the other value is
                        // one too and the second cast cannot fail.
                        if (this is CollectElsData.ElsReadingResponse.ElsReading)
                        {
                            CollectElsData.ElsReadingResponse.ElsReading thisReading = (CollectElsData.ElsReadingResponse.ElsReading)this;
                            CollectElsData.ElsReadingResponse.ElsReading objReading = (CollectElsData.ElsReadingResponse.ElsReading)obj;
                            return thisReading.item.CompareTo(objReading.item, LanguagePrimitives.GenericComparer);
                        }
                        return 0;
                    }
                    return thisIndex - objIndex;
                }
                return 1;
            }

            /// <summary>
            /// Casts directly, so a non-null argument of another type throws InvalidCastException
            /// instead of returning a value.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((CollectElsData.ElsReadingResponse)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, except that the two readings are compared with
            /// the supplied comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                CollectElsData.ElsReadingResponse other = (CollectElsData.ElsReadingResponse)obj;
                if (other != null)
                {
                    int thisIndex = this.Tag;
                    int objIndex = other.Tag;
                    if (thisIndex == objIndex)
                    {
                        if (this is CollectElsData.ElsReadingResponse.ElsReading)
                        {
                            CollectElsData.ElsReadingResponse.ElsReading thisReading = (CollectElsData.ElsReadingResponse.ElsReading)this;
                            CollectElsData.ElsReadingResponse.ElsReading objReading = (CollectElsData.ElsReadingResponse.ElsReading)other;
                            return thisReading.item.CompareTo(objReading.item, comp);
                        }
                        return 0;
                    }
                    return thisIndex - objIndex;
                }
                return 1;
            }

            /// <summary>
            /// An ElsReading hashes as a fixed offset plus the reading's hash under comp. The
            /// data-less cases hash as their tag, 1 or 2, which matches their tag-only equality.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is CollectElsData.ElsReadingResponse.ElsReading)
                {
                    CollectElsData.ElsReadingResponse.ElsReading reading = (CollectElsData.ElsReadingResponse.ElsReading)this;
                    return -1640531527 + reading.item.GetHashCode(comp);
                }
                return this.Tag;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal when the tags match and, for readings, the items are equal under comp. Null or
            /// a value of another type is never equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                CollectElsData.ElsReadingResponse other = obj as CollectElsData.ElsReadingResponse;
                if (other != null)
                {
                    if (this.Tag == other.Tag)
                    {
                        if (this is CollectElsData.ElsReadingResponse.ElsReading)
                        {
                            CollectElsData.ElsReadingResponse.ElsReading thisReading = (CollectElsData.ElsReadingResponse.ElsReading)this;
                            CollectElsData.ElsReadingResponse.ElsReading objReading = (CollectElsData.ElsReadingResponse.ElsReading)other;
                            return thisReading.item.Equals(objReading.item, comp);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Typed equality, also used by the object override; readings are compared with their
            /// own Equals.
            /// </summary>
            public bool Equals(CollectElsData.ElsReadingResponse obj)
            {
                if (obj != null)
                {
                    if (this.Tag == obj.Tag)
                    {
                        if (this is CollectElsData.ElsReadingResponse.ElsReading)
                        {
                            CollectElsData.ElsReadingResponse.ElsReading thisReading = (CollectElsData.ElsReadingResponse.ElsReading)this;
                            CollectElsData.ElsReadingResponse.ElsReading objReading = (CollectElsData.ElsReadingResponse.ElsReading)obj;
                            return thisReading.item.Equals(objReading.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Sealed, so every case uses this tag-based equality rather than reference equality.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                CollectElsData.ElsReadingResponse other = obj as CollectElsData.ElsReadingResponse;
                if (other != null)
                {
                    return this.Equals(other);
                }
                return false;
            }

            /// <summary>
            /// Case that carries one reading, unwrapped from a Readings.Reading.Els message in
            /// ElsReadingReceived.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ElsReading : CollectElsData.ElsReadingResponse
            {
                internal readonly Readings.ElsReading item;
                internal ElsReading(Readings.ElsReading item)
                {
                    this.item = item;
                }

                internal Readings.ElsReading Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _StopMeasurement : CollectElsData.ElsReadingResponse
            {
                internal _StopMeasurement()
                {
                }
            }
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _ElsDetectorIsSaturated : CollectElsData.ElsReadingResponse
            {
                internal _ElsDetectorIsSaturated()
                {
                }
            }
        }

        /// <summary>
        /// Result of the mobility loop: either the readings in arrival order or an abort because
        /// the detector reported saturation. ReturnCollectionResults turns these two cases into the
        /// final results.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal abstract class MobilityReadingsResult : IEquatable<CollectElsData.MobilityReadingsResult>, IStructuralEquatable, IComparable<CollectElsData.MobilityReadingsResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Shared instance for the abort case, which carries no data.
            /// </summary>
            internal static readonly CollectElsData.MobilityReadingsResult _unique_AbortedDueToSaturatedElsDetector = new CollectElsData.MobilityReadingsResult._AbortedDueToSaturatedElsDetector();
            internal MobilityReadingsResult()
            {
            }

            /// <summary>
            /// Expects the list already reversed into arrival order; both callers reverse it before
            /// wrapping.
            /// </summary>
            internal static CollectElsData.MobilityReadingsResult NewHasElsReading(FSharpList<Readings.ElsReading> item)
            {
                return new CollectElsData.MobilityReadingsResult.HasElsReading(item);
            }

            internal bool IsHasElsReading
            {
                get
                {
                    return this is CollectElsData.MobilityReadingsResult.HasElsReading;
                }
            }

            internal static CollectElsData.MobilityReadingsResult AbortedDueToSaturatedElsDetector
            {
                get
                {
                    return CollectElsData.MobilityReadingsResult._unique_AbortedDueToSaturatedElsDetector;
                }
            }

            internal bool IsAbortedDueToSaturatedElsDetector
            {
                get
                {
                    return this is CollectElsData.MobilityReadingsResult._AbortedDueToSaturatedElsDetector;
                }
            }

            /// <summary>
            /// Case index: HasElsReading is 0 and AbortedDueToSaturatedElsDetector is 1.
            /// </summary>
            internal int Tag
            {
                get
                {
                    int exprmobilityReadingsResult_param1;
                    if (this is CollectElsData.MobilityReadingsResult._AbortedDueToSaturatedElsDetector)
                    {
                        exprmobilityReadingsResult_param1 = 1;
                    }
                    else
                    {
                        exprmobilityReadingsResult_param1 = 0;
                    }
                    return exprmobilityReadingsResult_param1;
                }
            }

            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectElsData.MobilityReadingsResult, string>>(new PrintfFormat<FSharpFunc<CollectElsData.MobilityReadingsResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }

            /// <summary>
            /// Orders by tag first, then compares the two lists element by element with the generic
            /// comparer; null returns 1.
            /// </summary>
            public int CompareTo(CollectElsData.MobilityReadingsResult obj)
            {
                if (obj != null)
                {
                    int thisIndex = this.Tag;
                    int objIndex = obj.Tag;
                    if (thisIndex == objIndex)
                    {
                        if (this is CollectElsData.MobilityReadingsResult.HasElsReading)
                        {
                            CollectElsData.MobilityReadingsResult.HasElsReading thisReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)this;
                            CollectElsData.MobilityReadingsResult.HasElsReading objReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)obj;
                            return thisReadings.item.CompareTo(objReadings.item, LanguagePrimitives.GenericComparer);
                        }
                        return 0;
                    }
                    // Different cases return the tag difference, so HasElsReading against the
                    // abort case gives 0 - 1 = -1.
                    return thisIndex - objIndex;
                }
                return 1;
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((CollectElsData.MobilityReadingsResult)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                CollectElsData.MobilityReadingsResult other = (CollectElsData.MobilityReadingsResult)obj;
                if (other != null)
                {
                    int thisIndex = this.Tag;
                    int objIndex = other.Tag;
                    if (thisIndex == objIndex)
                    {
                        if (this is CollectElsData.MobilityReadingsResult.HasElsReading)
                        {
                            CollectElsData.MobilityReadingsResult.HasElsReading thisReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)this;
                            CollectElsData.MobilityReadingsResult.HasElsReading objReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)other;
                            return thisReadings.item.CompareTo(objReadings.item, comp);
                        }
                        return 0;
                    }
                    return thisIndex - objIndex;
                }
                return 1;
            }

            /// <summary>
            /// A readings list hashes as a fixed offset plus the list's hash under comp; the abort
            /// case hashes as 1.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is CollectElsData.MobilityReadingsResult.HasElsReading)
                {
                    CollectElsData.MobilityReadingsResult.HasElsReading readings = (CollectElsData.MobilityReadingsResult.HasElsReading)this;
                    return -1640531527 + readings.item.GetHashCode(comp);
                }
                return this.Tag;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                CollectElsData.MobilityReadingsResult other = obj as CollectElsData.MobilityReadingsResult;
                if (other != null)
                {
                    if (this.Tag == other.Tag)
                    {
                        if (this is CollectElsData.MobilityReadingsResult.HasElsReading)
                        {
                            CollectElsData.MobilityReadingsResult.HasElsReading thisReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)this;
                            CollectElsData.MobilityReadingsResult.HasElsReading objReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)other;
                            return thisReadings.item.Equals(objReadings.item, comp);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Typed equality: the tags match and, for readings, the lists are equal under F#
            /// generic equality. Two abort values are always equal.
            /// </summary>
            public bool Equals(CollectElsData.MobilityReadingsResult obj)
            {
                if (obj != null)
                {
                    if (this.Tag == obj.Tag)
                    {
                        if (this is CollectElsData.MobilityReadingsResult.HasElsReading)
                        {
                            CollectElsData.MobilityReadingsResult.HasElsReading thisReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)this;
                            CollectElsData.MobilityReadingsResult.HasElsReading objReadings = (CollectElsData.MobilityReadingsResult.HasElsReading)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Readings.ElsReading>>(thisReadings.item, objReadings.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Sealed, so every case uses this equality; a value of another type is never equal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                CollectElsData.MobilityReadingsResult other = obj as CollectElsData.MobilityReadingsResult;
                if (other != null)
                {
                    return this.Equals(other);
                }
                return false;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class HasElsReading : CollectElsData.MobilityReadingsResult
            {
                internal readonly FSharpList<Readings.ElsReading> item;
                internal HasElsReading(FSharpList<Readings.ElsReading> item)
                {
                    this.item = item;
                }

                internal FSharpList<Readings.ElsReading> Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _AbortedDueToSaturatedElsDetector : CollectElsData.MobilityReadingsResult
            {
                internal _AbortedDueToSaturatedElsDetector()
                {
                }
            }
        }

        /// <summary>
        /// Reusable function that wraps its input unchanged in Ok and never produces a
        /// WorkflowErrorType. It is passed to every runAction call in this code.
        /// </summary>
        [Serializable]
        internal sealed class OkResult<T> : FSharpFunc<T, FSharpResult<T, WorkflowTypes.WorkflowErrorType>>
        {
            /// <summary>
            /// Stateless, so one instance per type argument is shared.
            /// </summary>
            internal static readonly CollectElsData.OkResult<T> Instance = new CollectElsData.OkResult<T>();
            internal OkResult()
            {
            }

            public override FSharpResult<T, WorkflowTypes.WorkflowErrorType> Invoke(T value)
            {
                return FSharpResult<T, WorkflowTypes.WorkflowErrorType>.NewOk(value);
            }
        }

        /// <summary>
        /// Continuation used after a WorkflowError has been sent to ctx.parent. It ignores the
        /// send's unit result and returns WAkka's stop, typed as T so it fits where the chain
        /// expects a value of that type.
        /// </summary>
        [Serializable]
        internal sealed class StopAction<T> : FSharpFunc<Unit, ActionBase<T, Extra>>
        {
            internal static readonly CollectElsData.StopAction<T> Instance = new CollectElsData.StopAction<T>();
            internal StopAction()
            {
            }

            public override ActionBase<T, Extra> Invoke(Unit unitVar)
            {
                return stop<T, Extra>();
            }
        }

        /// <summary>
        /// Sorts one mailbox message during the mobility wait. A matching message ends the wait
        /// with a result. Any other message, including readings that are not ELS readings, goes
        /// back into receiveElsReading, so the wait continues with the same reading number.
        /// </summary>
        [Serializable]
        internal sealed class ElsReadingReceived : FSharpFunc<object, ActionBase<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra>>
        {
            public CollectElsData.ElsCollectionParameters parameters;
            public int readingNum;
            internal ElsReadingReceived(CollectElsData.ElsCollectionParameters parameters, int readingNum)
            {
                this.parameters = parameters;
                this.readingNum = readingNum;
            }

            public override ActionBase<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra> Invoke(object msg)
            {
                // A Reading that is not the Els case, such as a conductivity reading, falls
                // through to a new wait below.
                if (msg is Readings.Reading reading)
                {
                    if (reading is Readings.Reading.Els els)
                    {
                        Readings.ElsReading elsReading = els.Item;
                        // numIntervalsLeft is logged as reported; AfterReadingForwarded uses the
                        // same field to detect the last reading.
                        Private.log.Info($"Got reading, {elsReading.numIntervalsLeft} readings left");
                        // The callback runs before the result is returned, once for each accepted
                        // reading, with the number worked out from the list length.
                        this.parameters.onReadingDone.Invoke(this.readingNum);
                        return WAkka.Simple.actor.Return<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra>(FSharpResult<CollectElsData.ElsReadingResponse, Exception>.NewOk(CollectElsData.ElsReadingResponse.NewElsReading(elsReading)));
                    }
                    // A non-ELS reading restarts the wait without calling onReadingDone.
                    return CollectElsData.receiveElsReading(this.parameters, this.readingNum);
                }
                // A CollectionError sent to this actor ends the wait as Error, which
                // ElsReadingResponseHandler reports to the parent as CollectionFailed.
                if (msg is CollectionError collectionError)
                {
                    Exception err = collectionError.err;
                    Private.log.Error($"Got error while waiting for ELS data: {err}");
                    return WAkka.Simple.actor.Return<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra>(FSharpResult<CollectElsData.ElsReadingResponse, Exception>.NewError(err));
                }
                // The adaptive reading actor is given this actor's reference typed for
                // StopMeasurement. A StopMeasurement message ends collection, keeping the readings
                // gathered so far.
                if (msg is ElsReadingActor.StopMeasurement)
                {
                    return WAkka.Simple.actor.Return<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra>(FSharpResult<CollectElsData.ElsReadingResponse, Exception>.NewOk(CollectElsData.ElsReadingResponse.StopMeasurement));
                }
                // Any state alarm is reported as detector saturation, whatever it contains. The
                // notification this flow starts watches only ElsDetectorSaturated(false).
                if (msg is StateMonitor.StateBadMsg stateBad)
                {
                    Private.log.Error($"Got state change error of {stateBad}");
                    return WAkka.Simple.actor.Return<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, SimpleExtra>(FSharpResult<CollectElsData.ElsReadingResponse, Exception>.NewOk(CollectElsData.ElsReadingResponse.ElsDetectorIsSaturated));
                }
                // Any other message type is dropped and the wait restarts.
                return CollectElsData.receiveElsReading(this.parameters, this.readingNum);
            }
        }

        /// <summary>
        /// Runs after a reading has been forwarded to the handler, or after the empty step when
        /// there is no handler. It prepends the reading and then either finishes or loops for the
        /// next one.
        /// </summary>
        [Serializable]
        internal sealed class AfterReadingForwarded<wfResult> : FSharpFunc<Unit, ActionBase<CollectElsData.MobilityReadingsResult, Extra>>
        {
            public CollectElsData.ElsCollectionParameters parameters;
            public WorkflowTypes.Context<wfResult> ctx;
            public InstrumentActions.IElsActions els;
            public FSharpList<Readings.ElsReading> readings;
            public FSharpOption<IActorRef<object>> readingHandler;
            public Readings.ElsReading reading;
            internal AfterReadingForwarded(CollectElsData.ElsCollectionParameters parameters, WorkflowTypes.Context<wfResult> ctx, InstrumentActions.IElsActions els, FSharpList<Readings.ElsReading> readings, FSharpOption<IActorRef<object>> readingHandler, Readings.ElsReading reading)
            {
                this.parameters = parameters;
                this.ctx = ctx;
                this.els = els;
                this.readings = readings;
                this.readingHandler = readingHandler;
                this.reading = reading;
            }

            public override ActionBase<CollectElsData.MobilityReadingsResult, Extra> Invoke(Unit unitVar)
            {
                // Prepending keeps the list newest first until it is reversed on return.
                FSharpList<Readings.ElsReading> newReadings = FSharpList<Readings.ElsReading>.Cons(this.reading, this.readings);
                // The loop ends on the first reading that reports zero intervals left. Readings
                // r1, r2, r3, with r3 reporting zero, give [r3; r2; r1], which is reversed to [r1;
                // r2; r3].
                if (this.reading.numIntervalsLeft == 0)
                {
                    // ListModule.Reverse restores arrival order before the list is wrapped as
                    // HasElsReading.
                    return WAkka.EventSourced.actor.Return<CollectElsData.MobilityReadingsResult, Extra>(CollectElsData.MobilityReadingsResult.NewHasElsReading(ListModule.Reverse(newReadings)));
                }
                // Not the last reading: the loop repeats with the longer list, so the next wait is
                // for reading newReadings.Length + 1.
                return CollectElsData.collectMobilityReadings<wfResult>(this.parameters, this.ctx, this.els, newReadings, this.readingHandler);
            }
        }

        /// <summary>
        /// Gives the forward step a unit result after the send, so both branches in
        /// ElsReadingResponseHandler have the same type.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnit : FSharpFunc<Unit, ActionBase<Unit, Extra>>
        {
            internal static readonly CollectElsData.ReturnUnit Instance = new CollectElsData.ReturnUnit();
            internal ReturnUnit()
            {
            }

            public override ActionBase<Unit, Extra> Invoke(Unit unitVar)
            {
                // F# unit is represented by null here.
                return WAkka.EventSourced.actor.Return<Unit, Extra>(null);
            }
        }

        /// <summary>
        /// Used after a stop request. The boolean from StopMeasurement is ignored, and the readings
        /// gathered so far are returned in arrival order, even when the list is empty.
        /// </summary>
        [Serializable]
        internal sealed class ReturnReadings : FSharpFunc<bool, ActionBase<CollectElsData.MobilityReadingsResult, Extra>>
        {
            public FSharpList<Readings.ElsReading> readings;
            internal ReturnReadings(FSharpList<Readings.ElsReading> readings)
            {
                this.readings = readings;
            }

            public override ActionBase<CollectElsData.MobilityReadingsResult, Extra> Invoke(bool stopped)
            {
                // The stored list is newest first, so it is reversed here just as in
                // AfterReadingForwarded.
                return WAkka.EventSourced.actor.Return<CollectElsData.MobilityReadingsResult, Extra>(CollectElsData.MobilityReadingsResult.NewHasElsReading(ListModule.Reverse(this.readings)));
            }
        }

        /// <summary>
        /// Used after saturation. The StopMeasurement result is ignored, and any readings already
        /// gathered are dropped in favour of the abort case.
        /// </summary>
        [Serializable]
        internal sealed class ReturnSaturated : FSharpFunc<bool, ActionBase<CollectElsData.MobilityReadingsResult, Extra>>
        {
            internal static readonly CollectElsData.ReturnSaturated Instance = new CollectElsData.ReturnSaturated();
            internal ReturnSaturated()
            {
            }

            public override ActionBase<CollectElsData.MobilityReadingsResult, Extra> Invoke(bool stopped)
            {
                return WAkka.EventSourced.actor.Return<CollectElsData.MobilityReadingsResult, Extra>(CollectElsData.MobilityReadingsResult.AbortedDueToSaturatedElsDetector);
            }
        }

        /// <summary>
        /// Acts on one receive outcome. An error ends the workflow; a stop request or saturation
        /// stops the instrument and finishes; a reading is forwarded and added to the list. It
        /// holds the same state as collectMobilityReadings so that it can restart the loop.
        /// </summary>
        [Serializable]
        internal sealed class ElsReadingResponseHandler<wfResult> : FSharpFunc<FSharpResult<CollectElsData.ElsReadingResponse, Exception>, ActionBase<CollectElsData.MobilityReadingsResult, Extra>>
        {
            public CollectElsData.ElsCollectionParameters parameters;
            public WorkflowTypes.Context<wfResult> ctx;
            public InstrumentActions.IElsActions els;
            public FSharpList<Readings.ElsReading> readings;
            public FSharpOption<IActorRef<object>> readingHandler;
            internal ElsReadingResponseHandler(CollectElsData.ElsCollectionParameters parameters, WorkflowTypes.Context<wfResult> ctx, InstrumentActions.IElsActions els, FSharpList<Readings.ElsReading> readings, FSharpOption<IActorRef<object>> readingHandler)
            {
                this.parameters = parameters;
                this.ctx = ctx;
                this.els = els;
                this.readings = readings;
                this.readingHandler = readingHandler;
            }

            public override ActionBase<CollectElsData.MobilityReadingsResult, Extra> Invoke(FSharpResult<CollectElsData.ElsReadingResponse, Exception> res)
            {
                // An Error is reported to the parent as CollectionFailed, carrying the exception,
                // and the chain ends with stop. No StopMeasurement is issued on this path, and the
                // state notification is not stopped here.
                if (res.IsError)
                {
                    WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NewCollectionFailed(res.ErrorValue);
                    return bindBase<Unit, CollectElsData.MobilityReadingsResult, Extra>(CollectElsData.StopAction<CollectElsData.MobilityReadingsResult>.Instance, send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, Extra>(this.ctx.parent, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
                }
                CollectElsData.ElsReadingResponse response = res.ResultValue;
                // On a stop request the instrument is stopped first, and that call's result goes
                // through persistResult with the workflow context before the readings are
                // returned.
                if (response.IsStopMeasurement)
                {
                    var stopAction = this.els.StopMeasurement();
                    return bindBase<bool, CollectElsData.MobilityReadingsResult, Extra>(new CollectElsData.ReturnReadings(this.readings), ActionsCommon.persistResult<wfResult, bool>(this.ctx, ActionsCommon.Private.runAction<string, bool, bool>("stop measurement", stopAction, CollectElsData.OkResult<bool>.Instance)));
                }
                // Saturation also stops the instrument first, but then returns the abort case
                // instead of the readings.
                if (response.IsElsDetectorIsSaturated)
                {
                    var stopAction = this.els.StopMeasurement();
                    return bindBase<bool, CollectElsData.MobilityReadingsResult, Extra>(CollectElsData.ReturnSaturated.Instance, ActionsCommon.persistResult<wfResult, bool>(this.ctx, ActionsCommon.Private.runAction<string, bool, bool>("stop measurement", stopAction, CollectElsData.OkResult<bool>.Instance)));
                }
                // Neither data-less case matched, so the response is an ElsReading and the cast
                // holds.
                Readings.ElsReading reading = ((CollectElsData.ElsReadingResponse.ElsReading)response).item;
                ActionBase<Unit, Extra> forward;
                // A handler exists only on the adaptive path, where CollectWithReadingHandler
                // supplies it; each reading is then sent to it typed as Readings.ElsReading.
                if (this.readingHandler != null)
                {
                    IActorRef<object> handler = this.readingHandler.Value;
                    forward = bindBase<Unit, Unit, Extra>(CollectElsData.ReturnUnit.Instance, send<Readings.ElsReading, Extra>(handler.Retype<Readings.ElsReading>(), reading));
                }
                else
                {
                    // Without a handler, an empty step keeps the bind the same on both paths.
                    forward = WAkka.EventSourced.actor.Zero<Extra>();
                }
                // The reading is added only after the forward step, so the handler receives each
                // reading before the next wait begins.
                return bindBase<Unit, CollectElsData.MobilityReadingsResult, Extra>(new CollectElsData.AfterReadingForwarded<wfResult>(this.parameters, this.ctx, this.els, this.readings, this.readingHandler, reading), forward);
            }
        }

        /// <summary>
        /// Builds the final ElsCollectionResults from the field mode, the conductivity and the
        /// mobility outcome; it always returns a field mode.
        /// </summary>
        [Serializable]
        internal sealed class ReturnCollectionResults : FSharpFunc<Unit, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public double conductivity;
            public InstrumentActions.ElsFieldMode mode;
            public ElsFrequencies mobilityFrequencies;
            public CollectElsData.MobilityReadingsResult mobilityReadings;
            internal ReturnCollectionResults(double conductivity, InstrumentActions.ElsFieldMode mode, ElsFrequencies mobilityFrequencies, CollectElsData.MobilityReadingsResult mobilityReadings)
            {
                this.conductivity = conductivity;
                this.mode = mode;
                this.mobilityFrequencies = mobilityFrequencies;
                this.mobilityReadings = mobilityReadings;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(Unit unitVar)
            {
                FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> fieldMode;
                // The field mode is copied into the results' own type, keeping its amplitude.
                if (this.mode is InstrumentActions.ElsFieldMode.ConstantVoltage voltageMode)
                {
                    fieldMode = FSharpOption<MeasurementTypes.ElsCollectionEFieldMode>.Some(MeasurementTypes.ElsCollectionEFieldMode.NewConstantVoltage(voltageMode.voltageAmplitude));
                }
                else
                {
                    // Any mode that is not ConstantVoltage is cast as ConstantCurrent; the helpers
                    // in this code produce only these two kinds.
                    InstrumentActions.ElsFieldMode.ConstantCurrent currentMode = (InstrumentActions.ElsFieldMode.ConstantCurrent)this.mode;
                    fieldMode = FSharpOption<MeasurementTypes.ElsCollectionEFieldMode>.Some(MeasurementTypes.ElsCollectionEFieldMode.NewConstantCurrent(currentMode.currentAmplitude));
                }
                // With readings, the data holds the ordered readings and the mobility frequencies,
                // and the final flag is false.
                if (this.mobilityReadings is CollectElsData.MobilityReadingsResult.HasElsReading hasReadings)
                {
                    return WAkka.EventSourced.actor.Return<MeasurementTypes.ElsCollectionResults, Extra>(new MeasurementTypes.ElsCollectionResults(fieldMode, this.conductivity, null, FSharpOption<MeasurementTypes.ElsCollectionData>.Some(new MeasurementTypes.ElsCollectionData(hasReadings.item, this.mobilityFrequencies)), false));
                }
                // On a saturated abort there is no data and the final flag is true; conductivity
                // and field mode are still reported.
                return WAkka.EventSourced.actor.Return<MeasurementTypes.ElsCollectionResults, Extra>(new MeasurementTypes.ElsCollectionResults(fieldMode, this.conductivity, null, null, true));
            }
        }

        /// <summary>
        /// Last step of both mobility paths: logs completion and passes the outcome, with the
        /// captured conductivity, mode and frequencies, to finishMobilityMeasurement.
        /// </summary>
        [Serializable]
        internal sealed class MobilityDone<wfResult> : FSharpFunc<CollectElsData.MobilityReadingsResult, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public IActorRef<object> self;
            public double conductivity;
            public InstrumentActions.ElsFieldMode mode;
            public ElsFrequencies mobilityFrequencies;
            internal MobilityDone(WorkflowTypes.Context<wfResult> ctx, IActorRef<object> self, double conductivity, InstrumentActions.ElsFieldMode mode, ElsFrequencies mobilityFrequencies)
            {
                this.ctx = ctx;
                this.self = self;
                this.conductivity = conductivity;
                this.mode = mode;
                this.mobilityFrequencies = mobilityFrequencies;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(CollectElsData.MobilityReadingsResult mobilityResult)
            {
                Private.log.Info("Mobility measurement done");
                return CollectElsData.finishMobilityMeasurement<wfResult>(this.ctx, this.self, this.conductivity, this.mode, this.mobilityFrequencies, mobilityResult);
            }
        }

        /// <summary>
        /// Adaptive path. It receives the new reading-handler actor, starts the mobility loop with
        /// an empty list and that handler, and then finishes through MobilityDone like the plain
        /// path.
        /// </summary>
        [Serializable]
        internal sealed class CollectWithReadingHandler<wfResult> : FSharpFunc<IActorRef<object>, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public InstrumentActions.IElsActions els;
            public double conductivity;
            public InstrumentActions.ElsFieldMode mode;
            public ElsFrequencies mobilityFrequencies;
            internal CollectWithReadingHandler(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, InstrumentActions.IElsActions els, double conductivity, InstrumentActions.ElsFieldMode mode, ElsFrequencies mobilityFrequencies)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
                this.els = els;
                this.conductivity = conductivity;
                this.mode = mode;
                this.mobilityFrequencies = mobilityFrequencies;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(IActorRef<object> elsHandler)
            {
                // Reading numbering starts at 1 because the list starts empty.
                return bindBase<CollectElsData.MobilityReadingsResult, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.MobilityDone<wfResult>(this.ctx, this.self, this.conductivity, this.mode, this.mobilityFrequencies), CollectElsData.collectMobilityReadings<wfResult>(this.parameters, this.ctx, this.els, FSharpList<Readings.ElsReading>.Empty, FSharpOption<IActorRef<object>>.Some(elsHandler)));
            }
        }

        /// <summary>
        /// Factory given to createChild. It starts ElsReadingActor under the supplied parent with
        /// this actor typed for StopMeasurement, the adaptive and calculated parameters, and a
        /// fixed 15.
        /// </summary>
        [Serializable]
        internal sealed class StartElsReadingActor : FSharpFunc<IActorRefFactory, IActorRef<object>>
        {
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public ElsReadingActor.CalculatedAdaptiveElsParameters calcPs;
            internal StartElsReadingActor(CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, ElsReadingActor.CalculatedAdaptiveElsParameters calcPs)
            {
                this.parameters = parameters;
                this.self = self;
                this.calcPs = calcPs;
            }

            public override IActorRef<object> Invoke(IActorRefFactory parent)
            {
                // Value is read without a check; MeasurementStarted builds this factory only after
                // confirming the option is Some.
                return ElsReadingActor.start<object>(parent, this.self.Retype<ElsReadingActor.StopMeasurement>(), this.parameters.adaptiveElsCalcParameters.Value, this.calcPs, 15);
            }
        }

        /// <summary>
        /// Receives the start result, turns the reported frequency info into ElsFrequencies, and
        /// picks the adaptive or the plain mobility loop.
        /// </summary>
        [Serializable]
        internal sealed class MeasurementStarted<wfResult> : FSharpFunc<MobilityStart, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public InstrumentActions.IElsActions els;
            public double conductivity;
            public InstrumentActions.ElsFieldMode mode;
            internal MeasurementStarted(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, InstrumentActions.IElsActions els, double conductivity, InstrumentActions.ElsFieldMode mode)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
                this.els = els;
                this.conductivity = conductivity;
                this.mode = mode;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(MobilityStart started)
            {
                InstrumentActions.ElsFrequencyInfo frequencyInfo = started.Item1;
                // Frequencies are rebuilt from start, increment and length. The same object goes,
                // as an array, into the calculated parameters and, unchanged, into the final
                // results.
                ElsFrequencies mobilityFrequencies = new ElsFrequencies(frequencyInfo.start, frequencyInfo.increment, frequencyInfo.length);
                // Adaptive mode needs both the flag and the parameters; FieldModeChecked used the
                // same test to choose the interval count.
                if (this.parameters.adaptiveElsEnabled && this.parameters.adaptiveElsCalcParameters != null)
                {
                    // The calculated parameters carry the measured conductivity, the frequency
                    // array and the chosen field mode to the reading actor.
                    ElsReadingActor.CalculatedAdaptiveElsParameters calcPs = new ElsReadingActor.CalculatedAdaptiveElsParameters(this.conductivity, mobilityFrequencies.ToArray, this.mode);
                    // The child actor is created before the first wait, so it exists when the
                    // first reading is forwarded to it.
                    return bindBase<IActorRef<object>, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.CollectWithReadingHandler<wfResult>(this.ctx, this.parameters, this.self, this.els, this.conductivity, this.mode, mobilityFrequencies), createChild<IActorRef<object>, Extra>(new CollectElsData.StartElsReadingActor(this.parameters, this.self, calcPs)));
                }
                // Plain path: there is no handler actor, and readings are only collected, numbered
                // from 1.
                return bindBase<CollectElsData.MobilityReadingsResult, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.MobilityDone<wfResult>(this.ctx, this.self, this.conductivity, this.mode, mobilityFrequencies), CollectElsData.collectMobilityReadings<wfResult>(this.parameters, this.ctx, this.els, FSharpList<Readings.ElsReading>.Empty, null));
            }
        }

        /// <summary>
        /// Starts the mobility measurement on the instrument with the chosen name, mode and
        /// interval count, then continues in MeasurementStarted.
        /// </summary>
        [Serializable]
        internal sealed class StartMobilityMeasurement<wfResult> : FSharpFunc<Unit, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public InstrumentActions.IElsActions els;
            public double conductivity;
            public string mobilityName;
            public InstrumentActions.ElsFieldMode mode;
            public uint numIntervals;
            internal StartMobilityMeasurement(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, InstrumentActions.IElsActions els, double conductivity, string mobilityName, InstrumentActions.ElsFieldMode mode, uint numIntervals)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
                this.els = els;
                this.conductivity = conductivity;
                this.mobilityName = mobilityName;
                this.mode = mode;
                this.numIntervals = numIntervals;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(Unit unitVar)
            {
                // The measurement parameters are the name, a fixed 1.0, the interval count, the
                // field frequency, the mode, this actor as the CollectionError recipient, and the
                // context's collection settings. Errors during collection therefore arrive in the
                // mailbox that ElsReadingReceived reads.
                var startAction = this.els.StartMeasurement(new InstrumentActions.ElsMeasurementParameters(this.mobilityName, 1.0, this.numIntervals, this.parameters.efieldFreq, this.mode, this.self.Retype<CollectionError>(), this.ctx.collectionSettings));
                // runAction runs the instrument call under a fixed label, and its result passes
                // through persistResult with the workflow context before MeasurementStarted sees
                // it.
                return bindBase<MobilityStart, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.MeasurementStarted<wfResult>(this.ctx, this.parameters, this.self, this.els, this.conductivity, this.mode), ActionsCommon.persistResult<wfResult, MobilityStart>(this.ctx, ActionsCommon.Private.runAction<string, MobilityStart, MobilityStart>("start mob measurement", startAction, CollectElsData.OkResult<MobilityStart>.Instance)));
            }
        }

        /// <summary>
        /// Acts on the field-mode decision. It ends early when conductivity is too low; otherwise
        /// it starts the saturation notification and then the mobility measurement.
        /// </summary>
        [Serializable]
        internal sealed class FieldModeChecked<wfResult> : FSharpFunc<CollectElsData.Private.FieldModeCheckResult, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public InstrumentActions.IElsActions els;
            public double conductivity;
            public string mobilityName;
            internal FieldModeChecked(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, InstrumentActions.IElsActions els, double conductivity, string mobilityName)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
                this.els = els;
                this.conductivity = conductivity;
                this.mobilityName = mobilityName;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(CollectElsData.Private.FieldModeCheckResult modeRes)
            {
                // On ConductivityTooLow the results carry the conductivity but no field mode and
                // no mobility data, with the final flag false. No measurement or notification is
                // started, so finishMobilityMeasurement is not reached.
                if (!(modeRes is CollectElsData.Private.FieldModeCheckResult.ValidFieldMode validMode))
                {
                    return WAkka.EventSourced.actor.Return<MeasurementTypes.ElsCollectionResults, Extra>(new MeasurementTypes.ElsCollectionResults(null, this.conductivity, null, null, false));
                }
                InstrumentActions.ElsFieldMode mode = validMode.item;
                uint numIntervals;
                // For example, with adaptive on, parameters present and maxCollectionPeriod 60,
                // the measurement uses 60 intervals; with adaptive on and None it uses
                // numIntervals instead.
                if (this.parameters.adaptiveElsEnabled && this.parameters.adaptiveElsCalcParameters != null)
                {
                    numIntervals = this.parameters.maxCollectionPeriod;
                }
                else
                {
                    numIntervals = this.parameters.numIntervals;
                }
                // The notification is started before the measurement and targets this actor, so
                // any StateBadMsg it sends during collection reaches ElsReadingReceived.
                // finishMobilityMeasurement stops the same element afterwards.
                return bindBase<Unit, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.StartMobilityMeasurement<wfResult>(this.ctx, this.parameters, this.self, this.els, this.conductivity, this.mobilityName, mode, numIntervals), StateMonitoring.startNotification<wfResult>(this.ctx, FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewElsDetectorSaturated(false), FSharpList<InstrumentSettings.StateElement>.Empty), this.self.Retype<StateMonitor.StateBadMsg>()));
            }
        }

        /// <summary>
        /// Receives the conductivity, names the mobility measurement with the same index as the
        /// conductivity measurement, and decides the field mode.
        /// </summary>
        [Serializable]
        internal sealed class ConductivityMeasured<wfResult> : FSharpFunc<double, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public InstrumentActions.IElsActions els;
            public int measIndex;
            internal ConductivityMeasured(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, InstrumentActions.IElsActions els, int measIndex)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
                this.els = els;
                this.measIndex = measIndex;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(double conductivity)
            {
                Private.log.Info("Starting mobility measurement");
                // Both measurements of one collection share measIndex; index 4, for example, gives
                // ELS-conductivity-4 and ELS-mobility-4.
                string mobilityName = $"ELS-mobility-{this.measIndex}";
                CollectElsData.FieldModeChecked<wfResult> next = new CollectElsData.FieldModeChecked<wfResult>(this.ctx, this.parameters, this.self, this.els, conductivity, mobilityName);
                // Worked out once and used by whichever mode helper is chosen below.
                double nominalFieldStrength = this.parameters.GetNominalFieldStrength();
                ActionBase<CollectElsData.Private.FieldModeCheckResult, Extra> modeCheck;
                // With a threshold of 10, a conductivity of 12, or of exactly 10, takes constant
                // current, while 9.5 goes on to the cuvette check below.
                if (conductivity >= this.parameters.lowConductivityThreshold)
                {
                    modeCheck = WAkka.EventSourced.actor.Return<CollectElsData.Private.FieldModeCheckResult, Extra>(CollectElsData.Private.FieldModeCheckResult.NewValidFieldMode(CollectElsData.currentFieldMode(this.parameters, conductivity, nominalFieldStrength)));
                }
                else
                {
                    // Below the threshold the decision depends only on the cuvette type's Tag
                    // value.
                    switch (this.parameters.cuvetteType.Tag)
                    {
                        case 1:
                        case 5:
                            // Tags 1 and 5 switch to constant voltage, with the amplitude from
                            // voltageFieldMode.
                            modeCheck = WAkka.EventSourced.actor.Return<CollectElsData.Private.FieldModeCheckResult, Extra>(CollectElsData.Private.FieldModeCheckResult.NewValidFieldMode(CollectElsData.voltageFieldMode(this.parameters, nominalFieldStrength)));
                            break;
                        case 4:
                        case 7:
                            // Tags 4 and 7 give ConductivityTooLow, which FieldModeChecked turns
                            // into results without mobility data.
                            modeCheck = WAkka.EventSourced.actor.Return<CollectElsData.Private.FieldModeCheckResult, Extra>(CollectElsData.Private.FieldModeCheckResult.ConductivityTooLow);
                            break;
                        default:
                            // Any other tag sends IncorrectCuvetteTypeForWorkflow to the parent
                            // and stops instead of producing a check result.
                            WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.IncorrectCuvetteTypeForWorkflow;
                            modeCheck = bindBase<Unit, CollectElsData.Private.FieldModeCheckResult, Extra>(CollectElsData.StopAction<CollectElsData.Private.FieldModeCheckResult>.Instance, send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, Extra>(this.ctx.parent, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
                            break;
                    }
                }
                // All three branches produce the same action type, so FieldModeChecked is bound
                // once.
                return bindBase<CollectElsData.Private.FieldModeCheckResult, MeasurementTypes.ElsCollectionResults, Extra>(next, modeCheck);
            }
        }

        /// <summary>
        /// Runs the shared conductivity stage under this collection's measIndex and passes the
        /// value to ConductivityMeasured.
        /// </summary>
        [Serializable]
        internal sealed class MeasureConductivityFirst<wfResult> : FSharpFunc<Unit, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public InstrumentActions.IElsActions els;
            public int measIndex;
            internal MeasureConductivityFirst(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, InstrumentActions.IElsActions els, int measIndex)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
                this.els = els;
                this.measIndex = measIndex;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(Unit unitVar)
            {
                // collectConductivity gets the actor reference again by itself instead of reusing
                // the one captured here.
                return bindBase<double, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.ConductivityMeasured<wfResult>(this.ctx, this.parameters, this.self, this.els, this.measIndex), CollectElsData.Private.collectConductivity<wfResult, int>(this.ctx, this.els, this.measIndex));
            }
        }

        /// <summary>
        /// Runs once the previous measurement is stopped. It takes a new index and subscribes this
        /// actor to readings before any measurement starts.
        /// </summary>
        [Serializable]
        internal sealed class SubscribeToReadings<wfResult> : FSharpFunc<bool, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            public InstrumentActions.IElsActions els;
            internal SubscribeToReadings(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self, InstrumentActions.IElsActions els)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
                this.els = els;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(bool stopped)
            {
                // Interlocked.Increment keeps the shared counter consistent across concurrent
                // workflows; starting from the default of 0, the first collection gets 1.
                int measIndex = Interlocked.Increment(ref CollectElsData.Private.indexValue);
                // The subscription is sent before the conductivity measurement starts, so readings
                // published after that start can reach this actor's mailbox.
                return bindBase<Unit, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.MeasureConductivityFirst<wfResult>(this.ctx, this.parameters, this.self, this.els, measIndex), send<PubSub.Subscribe<Readings.Reading>, Extra>(this.ctx.readingsPubSub, PubSub.Subscribe<Readings.Reading>.NewSubscribe(this.self.Retype<Readings.Reading>())));
            }
        }

        /// <summary>
        /// Calls StopMeasurement before subscribing, which clears any measurement still running;
        /// SubscribeToReadings ignores the boolean it returns.
        /// </summary>
        [Serializable]
        internal sealed class StopPreviousMeasurement<wfResult> : FSharpFunc<InstrumentActions.IElsActions, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            public IActorRef<object> self;
            internal StopPreviousMeasurement(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<object> self)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(InstrumentActions.IElsActions els)
            {
                var stopAction = els.StopMeasurement();
                // The stop call goes through runAction and persistResult like every other
                // instrument call in this code.
                return bindBase<bool, MeasurementTypes.ElsCollectionResults, Extra>(new CollectElsData.SubscribeToReadings<wfResult>(this.ctx, this.parameters, this.self, els), ActionsCommon.persistResult<wfResult, bool>(this.ctx, ActionsCommon.Private.runAction<string, bool, bool>("call stop measurement", stopAction, CollectElsData.OkResult<bool>.Instance)));
            }
        }

        /// <summary>
        /// First step that has the actor's own reference. It gets the ELS actions from the context,
        /// or ends the workflow with NoActionsError.
        /// </summary>
        [Serializable]
        internal sealed class StartCollection<wfResult> : FSharpFunc<IActorRef<object>, ActionBase<MeasurementTypes.ElsCollectionResults, Extra>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public CollectElsData.ElsCollectionParameters parameters;
            internal StartCollection(WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters)
            {
                this.ctx = ctx;
                this.parameters = parameters;
            }

            public override ActionBase<MeasurementTypes.ElsCollectionResults, Extra> Invoke(IActorRef<object> self)
            {
                Private.log.Info("Starting ELS data collection");
                CollectElsData.StopPreviousMeasurement<wfResult> next = new CollectElsData.StopPreviousMeasurement<wfResult>(this.ctx, this.parameters, self);
                // ELS actions are optional in the context; None means none were supplied.
                FSharpOption<InstrumentActions.IElsActions> elsActions = this.ctx.actions.els;
                ActionBase<InstrumentActions.IElsActions, Extra> getEls;
                if (elsActions != null)
                {
                    getEls = WAkka.EventSourced.actor.Return<InstrumentActions.IElsActions, Extra>(elsActions.Value);
                }
                else
                {
                    Private.log.Error("Missing ELS actions");
                    WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NoActionsError;
                    // With no ELS actions, the parent receives NoActionsError and the chain stops
                    // before any instrument call.
                    getEls = bindBase<Unit, InstrumentActions.IElsActions, Extra>(CollectElsData.StopAction<InstrumentActions.IElsActions>.Instance, send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, Extra>(this.ctx.parent, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
                }
                // Both branches produce an IElsActions action, so StopPreviousMeasurement is bound
                // once.
                return bindBase<InstrumentActions.IElsActions, MeasurementTypes.ElsCollectionResults, Extra>(next, getEls);
            }
        }

        /// <summary>
        /// Conductivity-only flow. It uses the same stop, subscribe and measure steps as the full
        /// collection but ends in a ConductivityResult instead of going on to mobility. It keeps
        /// its own index counter, separate from Private.indexValue.
        /// </summary>
        internal static class RunConductivity
        {
            /// <summary>
            /// Raised atomically by SubscribeForConductivity; the property below reads and writes
            /// it without synchronisation.
            /// </summary>
            private static int conductivityIndexValue;

            internal static int conductivityIndex
            {
                get
                {
                    return conductivityIndexValue;
                }
                set
                {
                    conductivityIndexValue = value;
                }
            }

            /// <summary>
            /// Entry point: gets the actor's own reference and continues in StartConductivityRun.
            /// </summary>
            internal static ActionBase<ConductivityTypes.ConductivityResult, Extra> start<wfResult>(WorkflowTypes.Context<wfResult> ctx, CollectElsData.RunConductivity.RunConductivityParameters ps)
            {
                return bindBase<IActorRef<object>, ConductivityTypes.ConductivityResult, Extra>(new CollectElsData.RunConductivity.StartConductivityRun<wfResult>(ctx, ps), getActor<object, Extra>());
            }

            /// <summary>
            /// Settings for the conductivity-only run: the cuvette type and the threshold below
            /// which cuvette tags 4 and 7 get a warning. Equality, hashing and ordering all cover
            /// both fields.
            /// </summary>
            [Serializable]
            internal sealed class RunConductivityParameters : IEquatable<CollectElsData.RunConductivity.RunConductivityParameters>, IStructuralEquatable, IComparable<CollectElsData.RunConductivity.RunConductivityParameters>, IComparable, IStructuralComparable
            {
                internal CuvetteId.yz _cuvetteType;
                internal double _lowConductivityThreshold;
                internal CuvetteId.yz cuvetteType
                {
                    get
                    {
                        return this._cuvetteType;
                    }
                }
                internal double lowConductivityThreshold
                {
                    get
                    {
                        return this._lowConductivityThreshold;
                    }
                }
                internal RunConductivityParameters(CuvetteId.yz cuvetteType, double lowConductivityThreshold)
                {
                    this._cuvetteType = cuvetteType;
                    this._lowConductivityThreshold = lowConductivityThreshold;
                }

                public override string ToString()
                {
                    return TORRETO.DynamoCore.Collection.Printing.show(this);
                }

                /// <summary>
                /// Orders by cuvette type first, then by threshold. The ordered tests settle every
                /// pair of non-NaN thresholds; only when one of them is NaN does the generic
                /// comparer decide.
                /// </summary>
                public int CompareTo(CollectElsData.RunConductivity.RunConductivityParameters obj)
                {
                    if (obj != null)
                    {
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        int cuvetteComparison = this._cuvetteType.CompareTo(obj._cuvetteType, comparer);
                        if (cuvetteComparison != 0)
                        {
                            return cuvetteComparison;
                        }
                        double threshold = this._lowConductivityThreshold;
                        double objThreshold = obj._lowConductivityThreshold;
                        if (threshold < objThreshold)
                        {
                            return -1;
                        }
                        if (threshold > objThreshold)
                        {
                            return 1;
                        }
                        if (threshold == objThreshold)
                        {
                            return 0;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, threshold, objThreshold);
                    }
                    return 1;
                }

                public int CompareTo(object obj)
                {
                    return this.CompareTo((CollectElsData.RunConductivity.RunConductivityParameters)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    // Direct cast: a non-null argument of another type throws
                    // InvalidCastException.
                    CollectElsData.RunConductivity.RunConductivityParameters other = (CollectElsData.RunConductivity.RunConductivityParameters)obj;
                    if (other != null)
                    {
                        int cuvetteComparison = this._cuvetteType.CompareTo(other._cuvetteType, comp);
                        if (cuvetteComparison != 0)
                        {
                            return cuvetteComparison;
                        }
                        double threshold = this._lowConductivityThreshold;
                        double objThreshold = other._lowConductivityThreshold;
                        if (threshold < objThreshold)
                        {
                            return -1;
                        }
                        if (threshold > objThreshold)
                        {
                            return 1;
                        }
                        if (threshold == objThreshold)
                        {
                            return 0;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, threshold, objThreshold);
                    }
                    return 1;
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    int hash = 0;
                    // Starting from hash = 0, the mixing term is 0, so this step gives C +
                    // h(threshold), where C is the fixed offset.
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._lowConductivityThreshold) + ((hash << 6) + (hash >> 2)));
                    // The second step adds the cuvette hash and mixes in the first result as (hash
                    // << 6) + (hash >> 2), so the order of the fields affects the hash.
                    hash = -1640531527 + (this._cuvetteType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Compares thresholds with ==, so two NaN thresholds are not equal here.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    CollectElsData.RunConductivity.RunConductivityParameters other = obj as CollectElsData.RunConductivity.RunConductivityParameters;
                    if (other != null)
                    {
                        if (this._cuvetteType.Equals(other._cuvetteType, comp))
                        {
                            return this._lowConductivityThreshold == other._lowConductivityThreshold;
                        }
                        return false;
                    }
                    return false;
                }

                /// <summary>
                /// Typed equality: unlike the comparer-based overload, it treats two NaN thresholds
                /// as equal.
                /// </summary>
                public bool Equals(CollectElsData.RunConductivity.RunConductivityParameters obj)
                {
                    if (obj != null)
                    {
                        if (this._cuvetteType.Equals(obj._cuvetteType))
                        {
                            double threshold = this._lowConductivityThreshold;
                            double objThreshold = obj._lowConductivityThreshold;
                            if (threshold == objThreshold)
                            {
                                return true;
                            }
                            // Reached only when == fails; the result is true only if both
                            // thresholds are NaN.
                            if (double.IsNaN(threshold))
                            {
                                return double.IsNaN(objThreshold);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }

                public sealed override bool Equals(object obj)
                {
                    CollectElsData.RunConductivity.RunConductivityParameters other = obj as CollectElsData.RunConductivity.RunConductivityParameters;
                    if (other != null)
                    {
                        return this.Equals(other);
                    }
                    return false;
                }
            }

            /// <summary>
            /// Turns the measured conductivity into a result, adding a warning below the threshold
            /// for cuvette tags 4 or 7. With a threshold of 10, a conductivity of 8 and tag 7, the
            /// result is SuccessWithWarning; the same values with tag 1, or a conductivity of 10
            /// with tag 7, give Success.
            /// </summary>
            [Serializable]
            internal sealed class ToConductivityResult : FSharpFunc<double, ActionBase<ConductivityTypes.ConductivityResult, Extra>>
            {
                public CollectElsData.RunConductivity.RunConductivityParameters ps;
                internal ToConductivityResult(CollectElsData.RunConductivity.RunConductivityParameters ps)
                {
                    this.ps = ps;
                }

                public override ActionBase<ConductivityTypes.ConductivityResult, Extra> Invoke(double conductivity)
                {
                    // None, represented as null, until a warning applies.
                    FSharpOption<ConductivityTypes.ConductivityWarning> warning = null;
                    if (conductivity < this.ps.lowConductivityThreshold)
                    {
                        CuvetteId.yz cuvetteType = this.ps.cuvetteType;
                        int cuvetteTag = cuvetteType.Tag;
                        // These are the tags that give ConductivityTooLow in the full collection;
                        // here they only add a warning.
                        if (cuvetteTag == 4 || cuvetteTag == 7)
                        {
                            warning = FSharpOption<ConductivityTypes.ConductivityWarning>.Some(ConductivityTypes.ConductivityWarning.NewConductivityTooLowForCuvetteWarning(cuvetteType));
                        }
                    }
                    ConductivityTypes.ConductivityResult result;
                    if (warning != null)
                    {
                        // The warning carries the cuvette type, and the conductivity is returned
                        // either way.
                        result = ConductivityTypes.ConductivityResult.NewSuccessWithWarning(conductivity, warning.Value);
                    }
                    else
                    {
                        result = ConductivityTypes.ConductivityResult.NewSuccess(conductivity);
                    }
                    return WAkka.EventSourced.actor.Return<ConductivityTypes.ConductivityResult, Extra>(result);
                }
            }

            /// <summary>
            /// Runs the shared conductivity stage with this run's index and maps the value through
            /// ToConductivityResult.
            /// </summary>
            [Serializable]
            internal sealed class MeasureConductivity<wfResult> : FSharpFunc<Unit, ActionBase<ConductivityTypes.ConductivityResult, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                public CollectElsData.RunConductivity.RunConductivityParameters ps;
                public InstrumentActions.IElsActions els;
                public int measIndex;
                internal MeasureConductivity(WorkflowTypes.Context<wfResult> ctx, CollectElsData.RunConductivity.RunConductivityParameters ps, InstrumentActions.IElsActions els, int measIndex)
                {
                    this.ctx = ctx;
                    this.ps = ps;
                    this.els = els;
                    this.measIndex = measIndex;
                }

                public override ActionBase<ConductivityTypes.ConductivityResult, Extra> Invoke(Unit unitVar)
                {
                    return bindBase<double, ConductivityTypes.ConductivityResult, Extra>(new CollectElsData.RunConductivity.ToConductivityResult(this.ps), CollectElsData.Private.collectConductivity<wfResult, int>(this.ctx, this.els, this.measIndex));
                }
            }

            /// <summary>
            /// Runs once the stop call has returned. It takes the next conductivity-only index and
            /// subscribes to readings before measuring.
            /// </summary>
            [Serializable]
            internal sealed class SubscribeForConductivity<wfResult> : FSharpFunc<bool, ActionBase<ConductivityTypes.ConductivityResult, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                public CollectElsData.RunConductivity.RunConductivityParameters ps;
                public IActorRef<object> self;
                public InstrumentActions.IElsActions els;
                internal SubscribeForConductivity(WorkflowTypes.Context<wfResult> ctx, CollectElsData.RunConductivity.RunConductivityParameters ps, IActorRef<object> self, InstrumentActions.IElsActions els)
                {
                    this.ctx = ctx;
                    this.ps = ps;
                    this.self = self;
                    this.els = els;
                }

                public override ActionBase<ConductivityTypes.ConductivityResult, Extra> Invoke(bool stopped)
                {
                    // Uses RunConductivity's own counter, so conductivity-only runs and full
                    // collections are numbered independently.
                    int measIndex = Interlocked.Increment(ref conductivityIndexValue);
                    return bindBase<Unit, ConductivityTypes.ConductivityResult, Extra>(new CollectElsData.RunConductivity.MeasureConductivity<wfResult>(this.ctx, this.ps, this.els, measIndex), send<PubSub.Subscribe<Readings.Reading>, Extra>(this.ctx.readingsPubSub, PubSub.Subscribe<Readings.Reading>.NewSubscribe(this.self.Retype<Readings.Reading>())));
                }
            }

            /// <summary>
            /// Stops any running measurement before subscribing; the boolean result is passed on
            /// but not used.
            /// </summary>
            [Serializable]
            internal sealed class StopBeforeConductivity<wfResult> : FSharpFunc<InstrumentActions.IElsActions, ActionBase<ConductivityTypes.ConductivityResult, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                public CollectElsData.RunConductivity.RunConductivityParameters ps;
                public IActorRef<object> self;
                internal StopBeforeConductivity(WorkflowTypes.Context<wfResult> ctx, CollectElsData.RunConductivity.RunConductivityParameters ps, IActorRef<object> self)
                {
                    this.ctx = ctx;
                    this.ps = ps;
                    this.self = self;
                }

                public override ActionBase<ConductivityTypes.ConductivityResult, Extra> Invoke(InstrumentActions.IElsActions els)
                {
                    var stopAction = els.StopMeasurement();
                    return bindBase<bool, ConductivityTypes.ConductivityResult, Extra>(new CollectElsData.RunConductivity.SubscribeForConductivity<wfResult>(this.ctx, this.ps, this.self, els), ActionsCommon.persistResult<wfResult, bool>(this.ctx, ActionsCommon.Private.runAction<string, bool, bool>("call stop measurement", stopAction, CollectElsData.OkResult<bool>.Instance)));
                }
            }

            /// <summary>
            /// Gets the ELS actions, or reports NoActionsError to the parent and stops, in the same
            /// way as StartCollection.
            /// </summary>
            [Serializable]
            internal sealed class StartConductivityRun<wfResult> : FSharpFunc<IActorRef<object>, ActionBase<ConductivityTypes.ConductivityResult, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                public CollectElsData.RunConductivity.RunConductivityParameters ps;
                internal StartConductivityRun(WorkflowTypes.Context<wfResult> ctx, CollectElsData.RunConductivity.RunConductivityParameters ps)
                {
                    this.ctx = ctx;
                    this.ps = ps;
                }

                public override ActionBase<ConductivityTypes.ConductivityResult, Extra> Invoke(IActorRef<object> self)
                {
                    Private.log.Info("Starting ELS Conductivity collection");
                    CollectElsData.RunConductivity.StopBeforeConductivity<wfResult> next = new CollectElsData.RunConductivity.StopBeforeConductivity<wfResult>(this.ctx, this.ps, self);
                    FSharpOption<InstrumentActions.IElsActions> elsActions = this.ctx.actions.els;
                    ActionBase<InstrumentActions.IElsActions, Extra> getEls;
                    if (elsActions != null)
                    {
                        getEls = WAkka.EventSourced.actor.Return<InstrumentActions.IElsActions, Extra>(elsActions.Value);
                    }
                    else
                    {
                        Private.log.Error("Missing ELS actions");
                        WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NoActionsError;
                        getEls = bindBase<Unit, InstrumentActions.IElsActions, Extra>(CollectElsData.StopAction<InstrumentActions.IElsActions>.Instance, send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, Extra>(this.ctx.parent, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
                    }
                    return bindBase<InstrumentActions.IElsActions, ConductivityTypes.ConductivityResult, Extra>(next, getEls);
                }
            }
        }

        /// <summary>
        /// Helpers shared by both flows: the logger, the full-collection index counter, and the
        /// conductivity stage with its receive loop and its field-mode result type.
        /// </summary>
        internal static class Private
        {
            private static readonly Logger logValue = LogManager.GetCurrentClassLogger();
            /// <summary>
            /// Counter behind measIndex for full collections, raised with Interlocked.Increment in
            /// SubscribeToReadings.
            /// </summary>
            internal static int indexValue;

            internal static Logger log
            {
                get
                {
                    return logValue;
                }
            }

            /// <summary>
            /// Plain accessors with no synchronisation; the increment works on the field directly.
            /// </summary>
            internal static int index
            {
                get
                {
                    return indexValue;
                }
                set
                {
                    indexValue = value;
                }
            }

            /// <summary>
            /// Receive loop for the conductivity stage: ConductivityReceived either yields a result
            /// or calls this method again to keep waiting.
            /// </summary>
            internal static ActionBase<FSharpResult<double, Exception>, SimpleExtra> receiveConductivity()
            {
                return bindBase<object, FSharpResult<double, Exception>, SimpleExtra>(CollectElsData.Private.ConductivityReceived.Instance, WAkka.Simple.Actions.Receive.Any());
            }

            /// <summary>
            /// Lifts the receive loop into the event-sourced workflow through persistAction and
            /// passes its outcome to ConductivityResultHandler.
            /// </summary>
            internal static ActionBase<double, Extra> waitForConductivity<wfResult>(WorkflowTypes.Context<wfResult> ctx)
            {
                return bindBase<FSharpResult<double, Exception>, double, Extra>(new CollectElsData.Private.ConductivityResultHandler<wfResult>(ctx), WorkflowTypes.persistAction<wfResult, FSharpResult<double, Exception>>(ctx, receiveConductivity()));
            }

            /// <summary>
            /// Conductivity stage: gets self, starts the measurement with this actor as the error
            /// recipient, checks the started flag, then waits for the value. TIndex is used only in
            /// the measurement name.
            /// </summary>
            internal static ActionBase<double, Extra> collectConductivity<wfResult, TIndex>(WorkflowTypes.Context<wfResult> ctx, InstrumentActions.IElsActions els, TIndex measIndex)
            {
                return bindBase<IActorRef<object>, double, Extra>(new CollectElsData.Private.StartConductivity<wfResult, TIndex>(ctx, els, measIndex), getActor<object, Extra>());
            }

            /// <summary>
            /// Sorts one message during the conductivity wait; only a Conductivity reading or a
            /// CollectionError ends the wait.
            /// </summary>
            [Serializable]
            internal sealed class ConductivityReceived : FSharpFunc<object, ActionBase<FSharpResult<double, Exception>, SimpleExtra>>
            {
                internal static readonly CollectElsData.Private.ConductivityReceived Instance = new CollectElsData.Private.ConductivityReceived();
                internal ConductivityReceived()
                {
                }

                public override ActionBase<FSharpResult<double, Exception>, SimpleExtra> Invoke(object msg)
                {
                    // A reading of any other kind, such as an ELS reading, is dropped and the wait
                    // restarts.
                    if (msg is Readings.Reading reading)
                    {
                        if (reading is Readings.Reading.Conductivity conductivityReading)
                        {
                            // The conductivity value is taken as reported, and no range check is
                            // made here.
                            double conductivity = conductivityReading.Item;
                            log.Info($"Got reading, {conductivity} as conductivity");
                            return WAkka.Simple.actor.Return<FSharpResult<double, Exception>, SimpleExtra>(FSharpResult<double, Exception>.NewOk(conductivity));
                        }
                        return CollectElsData.Private.receiveConductivity();
                    }
                    // The error is returned as Error rather than thrown, so
                    // ConductivityResultHandler decides how to report it.
                    if (msg is CollectionError collectionError)
                    {
                        Exception err = collectionError.err;
                        log.Error($"Got error while waiting for ELS data: {err}");
                        return WAkka.Simple.actor.Return<FSharpResult<double, Exception>, SimpleExtra>(FSharpResult<double, Exception>.NewError(err));
                    }
                    // Messages of any other type, including StopMeasurement and StateBadMsg, are
                    // ignored at this stage.
                    return CollectElsData.Private.receiveConductivity();
                }
            }

            /// <summary>
            /// Returns the conductivity from Ok, or reports CollectionFailed to the parent and
            /// stops.
            /// </summary>
            [Serializable]
            internal sealed class ConductivityResultHandler<wfResult> : FSharpFunc<FSharpResult<double, Exception>, ActionBase<double, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                internal ConductivityResultHandler(WorkflowTypes.Context<wfResult> ctx)
                {
                    this.ctx = ctx;
                }

                public override ActionBase<double, Extra> Invoke(FSharpResult<double, Exception> res)
                {
                    if (!res.IsError)
                    {
                        return WAkka.EventSourced.actor.Return<double, Extra>(res.ResultValue);
                    }
                    // The exception travels inside CollectionFailed, so the parent receives the
                    // original error.
                    WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NewCollectionFailed(res.ErrorValue);
                    return bindBase<Unit, double, Extra>(CollectElsData.StopAction<double>.Instance, send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, Extra>(this.ctx.parent, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
                }
            }

            /// <summary>
            /// Defers building the wait until the started check has passed.
            /// </summary>
            [Serializable]
            internal sealed class WaitForConductivity<wfResult> : FSharpFunc<Unit, ActionBase<double, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                internal WaitForConductivity(WorkflowTypes.Context<wfResult> ctx)
                {
                    this.ctx = ctx;
                }

                public override ActionBase<double, Extra> Invoke(Unit unitVar)
                {
                    return CollectElsData.Private.waitForConductivity<wfResult>(this.ctx);
                }
            }

            /// <summary>
            /// Checks the flag returned by MeasureConductivity before waiting for the value.
            /// </summary>
            [Serializable]
            internal sealed class ConductivityStarted<wfResult> : FSharpFunc<ConductivityStart, ActionBase<double, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                internal ConductivityStarted(WorkflowTypes.Context<wfResult> ctx)
                {
                    this.ctx = ctx;
                }

                public override ActionBase<double, Extra> Invoke(ConductivityStart started)
                {
                    bool startedOk = started.Item1;
                    CollectElsData.Private.WaitForConductivity<wfResult> next = new CollectElsData.Private.WaitForConductivity<wfResult>(this.ctx);
                    ActionBase<Unit, Extra> check;
                    // Started: an empty step lets the chain go straight on to the wait.
                    if (startedOk)
                    {
                        check = WAkka.EventSourced.actor.Zero<Extra>();
                    }
                    else
                    {
                        // Not started: a CommandError with a fixed message goes to the parent and
                        // the chain stops, so no wait begins.
                        WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NewActionError(ActionError.NewCommandError("Start conductivity failed"));
                        check = bindBase<Unit, Unit, Extra>(CollectElsData.StopAction<Unit>.Instance, send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, Extra>(this.ctx.parent, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
                    }
                    return bindBase<Unit, double, Extra>(next, check);
                }
            }

            /// <summary>
            /// Calls MeasureConductivity with a name built from measIndex, this actor typed as the
            /// CollectionError recipient, and the context's collection settings.
            /// </summary>
            [Serializable]
            internal sealed class StartConductivity<wfResult, TIndex> : FSharpFunc<IActorRef<object>, ActionBase<double, Extra>>
            {
                public WorkflowTypes.Context<wfResult> ctx;
                public InstrumentActions.IElsActions els;
                public TIndex measIndex;
                internal StartConductivity(WorkflowTypes.Context<wfResult> ctx, InstrumentActions.IElsActions els, TIndex measIndex)
                {
                    this.ctx = ctx;
                    this.els = els;
                    this.measIndex = measIndex;
                }

                public override ActionBase<double, Extra> Invoke(IActorRef<object> self)
                {
                    // For example, a measIndex of 3 gives the name ELS-conductivity-3.
                    var measureAction = this.els.MeasureConductivity(new InstrumentActions.ConductivityParameters($"ELS-conductivity-{this.measIndex}", self.Retype<CollectionError>(), this.ctx.collectionSettings));
                    // The start result passes through persistResult before ConductivityStarted
                    // reads its flag.
                    return bindBase<ConductivityStart, double, Extra>(new CollectElsData.Private.ConductivityStarted<wfResult>(this.ctx), ActionsCommon.persistResult<wfResult, ConductivityStart>(this.ctx, ActionsCommon.Private.runAction<string, ConductivityStart, ConductivityStart>("start conductivity measurement", measureAction, CollectElsData.OkResult<ConductivityStart>.Instance)));
                }
            }

            /// <summary>
            /// Result of choosing a field mode: either a usable mode or ConductivityTooLow. An
            /// incorrect cuvette type never becomes a value of this type, because that path stops
            /// the workflow instead.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal abstract class FieldModeCheckResult : IEquatable<CollectElsData.Private.FieldModeCheckResult>, IStructuralEquatable, IComparable<CollectElsData.Private.FieldModeCheckResult>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Shared instance for the case without data.
                /// </summary>
                internal static readonly CollectElsData.Private.FieldModeCheckResult _unique_ConductivityTooLow = new CollectElsData.Private.FieldModeCheckResult._ConductivityTooLow();
                internal FieldModeCheckResult()
                {
                }

                internal static CollectElsData.Private.FieldModeCheckResult NewValidFieldMode(InstrumentActions.ElsFieldMode item)
                {
                    return new CollectElsData.Private.FieldModeCheckResult.ValidFieldMode(item);
                }

                internal bool IsValidFieldMode
                {
                    get
                    {
                        return this is CollectElsData.Private.FieldModeCheckResult.ValidFieldMode;
                    }
                }

                internal static CollectElsData.Private.FieldModeCheckResult ConductivityTooLow
                {
                    get
                    {
                        return CollectElsData.Private.FieldModeCheckResult._unique_ConductivityTooLow;
                    }
                }

                internal bool IsConductivityTooLow
                {
                    get
                    {
                        return this is CollectElsData.Private.FieldModeCheckResult._ConductivityTooLow;
                    }
                }

                /// <summary>
                /// Case index: ValidFieldMode is 0 and ConductivityTooLow is 1; ordering and
                /// equality test it first.
                /// </summary>
                internal int Tag
                {
                    get
                    {
                        int tag;
                        if (this is CollectElsData.Private.FieldModeCheckResult._ConductivityTooLow)
                        {
                            tag = 1;
                        }
                        else
                        {
                            tag = 0;
                        }
                        return tag;
                    }
                }

                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectElsData.Private.FieldModeCheckResult, string>>(new PrintfFormat<FSharpFunc<CollectElsData.Private.FieldModeCheckResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return TORRETO.DynamoCore.Collection.Printing.show(this);
                }

                /// <summary>
                /// Orders by tag, then compares the modes structurally; null returns 1.
                /// </summary>
                public int CompareTo(CollectElsData.Private.FieldModeCheckResult obj)
                {
                    if (obj != null)
                    {
                        int thisIndex = this.Tag;
                        int objIndex = obj.Tag;
                        if (thisIndex == objIndex)
                        {
                            if (this is CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)
                            {
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode thisMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)this;
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode objMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)obj;
                                return thisMode.item.CompareTo(objMode.item, LanguagePrimitives.GenericComparer);
                            }
                            return 0;
                        }
                        return thisIndex - objIndex;
                    }
                    return 1;
                }

                public int CompareTo(object obj)
                {
                    return this.CompareTo((CollectElsData.Private.FieldModeCheckResult)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    CollectElsData.Private.FieldModeCheckResult other = (CollectElsData.Private.FieldModeCheckResult)obj;
                    if (other != null)
                    {
                        int thisIndex = this.Tag;
                        int objIndex = other.Tag;
                        if (thisIndex == objIndex)
                        {
                            if (this is CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)
                            {
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode thisMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)this;
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode objMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)other;
                                return thisMode.item.CompareTo(objMode.item, comp);
                            }
                            return 0;
                        }
                        return thisIndex - objIndex;
                    }
                    return 1;
                }

                /// <summary>
                /// A mode hashes as a fixed offset plus the mode's hash under comp;
                /// ConductivityTooLow hashes as 1.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this is CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)
                    {
                        CollectElsData.Private.FieldModeCheckResult.ValidFieldMode validMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)this;
                        return -1640531527 + validMode.item.GetHashCode(comp);
                    }
                    return this.Tag;
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    CollectElsData.Private.FieldModeCheckResult other = obj as CollectElsData.Private.FieldModeCheckResult;
                    if (other != null)
                    {
                        if (this.Tag == other.Tag)
                        {
                            if (this is CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)
                            {
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode thisMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)this;
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode objMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)other;
                                return thisMode.item.Equals(objMode.item, comp);
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }

                /// <summary>
                /// Typed equality: the tags match and, for modes, the items are equal; any two
                /// ConductivityTooLow values are equal.
                /// </summary>
                public bool Equals(CollectElsData.Private.FieldModeCheckResult obj)
                {
                    if (obj != null)
                    {
                        if (this.Tag == obj.Tag)
                        {
                            if (this is CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)
                            {
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode thisMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)this;
                                CollectElsData.Private.FieldModeCheckResult.ValidFieldMode objMode = (CollectElsData.Private.FieldModeCheckResult.ValidFieldMode)obj;
                                return thisMode.item.Equals(objMode.item);
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }

                public sealed override bool Equals(object obj)
                {
                    CollectElsData.Private.FieldModeCheckResult other = obj as CollectElsData.Private.FieldModeCheckResult;
                    if (other != null)
                    {
                        return this.Equals(other);
                    }
                    return false;
                }

                [Serializable]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class ValidFieldMode : CollectElsData.Private.FieldModeCheckResult
                {
                    /// <summary>
                    /// The chosen mode, later passed to StartMeasurement and then reported in the
                    /// results.
                    /// </summary>
                    internal readonly InstrumentActions.ElsFieldMode item;
                    internal ValidFieldMode(InstrumentActions.ElsFieldMode item)
                    {
                        this.item = item;
                    }

                    internal InstrumentActions.ElsFieldMode Item
                    {
                        get
                        {
                            return this.item;
                        }
                    }
                }
                [Serializable]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class _ConductivityTooLow : CollectElsData.Private.FieldModeCheckResult
                {
                    internal _ConductivityTooLow()
                    {
                    }
                }
            }
        }
    }
}
