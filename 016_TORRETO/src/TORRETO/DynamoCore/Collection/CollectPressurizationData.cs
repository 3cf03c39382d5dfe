/*
 * Runs one pressurization data collection as a chain of event-sourced actions, each step an F#
 * closure class continued by bindBase. The actor's reference is subscribed to Reading messages
 * through ctx.bgs and to StateUpdate messages through ctx.bgu, then one StateUpdate is awaited up
 * to ten seconds. If it reports hardware present and a Pressurize state, pressurization readings
 * are gathered into a State record that tracks DlsDone and ElsDone signals, until a reading
 * arrives after both; otherwise the data is empty. The onReadingDone callback runs before the data
 * is returned, and a missing update reports an error and stops.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class CollectPressurizationData
    {
        /// <summary>
        /// Entry point of the collection workflow. getActor yields this actor's own reference,
        /// which bindBase hands to StartCollection; every later step happens in the continuation
        /// chain started there. ctx and parameters are captured by each closure along the way, so
        /// one context carries the subscriptions, the persistence and the error reporting. The
        /// resulting action completes with a PressurizationData, which is empty when no
        /// pressurization is running.
        /// </summary>
        internal static WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> collectPressurization<TWfResult>(WorkflowTypes.Context<TWfResult> ctx, PressurizationCollectionParameters parameters)
        {
            // Built first but run only after getActor supplies the reference, because bindBase
            // takes the continuation as its first argument and the action it follows as its
            // second.
            var startCollection = new StartCollection<TWfResult>(ctx, parameters);
            return WAkka.Common.CommonActions.bindBase(startCollection, WAkka.Common.CommonActions.getActor<object, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>());
        }

        /// <summary>
        /// Two-case union signalling that one measurement phase has ended: DlsDone with tag 0 and
        /// ElsDone with tag 1. Values arrive as plain actor messages; HandleMessage wraps them as
        /// GotMeasurementDone and HandleCollectAcqsRes sets the matching flag in State. Each case
        /// is exposed as a shared singleton, while equality, ordering and hashing go by the tag
        /// alone.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class MeasurementDone : IEquatable<MeasurementDone>, IStructuralEquatable, IComparable<MeasurementDone>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Constants matching the _tag values the two singletons are built with; Tag, IsDlsDone
            /// and IsElsDone test against the same numbers.
            /// </summary>
            public static class Tags { public const int DlsDone = 0; public const int ElsDone = 1; }
            /// <summary>
            /// Case discriminator, 0 or 1. It is the only data the type holds, so every comparison,
            /// equality test and hash below reduces to this value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Cached instance returned by DlsDone; the constructor is internal, so another object
            /// with tag 0 can be made, but it compares equal to this one.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MeasurementDone _unique_DlsDone = new MeasurementDone(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MeasurementDone _unique_ElsDone = new MeasurementDone(1);

            [DebuggerNonUserCode]
            internal MeasurementDone(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Union case accessor that returns the shared singleton, so reading DlsDone allocates
            /// nothing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static MeasurementDone DlsDone
            {
                get
                {
                    return _unique_DlsDone;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal bool IsDlsDone
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 0;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static MeasurementDone ElsDone
            {
                get
                {
                    return _unique_ElsDone;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal bool IsElsDone
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 1;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Debugger text uses F# %+0.8A structured printing, which is separate from
                // ToString, since ToString goes through Printing.show instead.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MeasurementDone, string>>(new PrintfFormat<FSharpFunc<MeasurementDone, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }
            /// <summary>
            /// Orders by tag, so DlsDone sorts before ElsDone: DlsDone.CompareTo(ElsDone) gives 0 -
            /// 1 = -1. The subtraction cannot overflow because the tags are only 0 or 1. A null
            /// argument ranks below any value and yields 1.
            /// </summary>
            public int CompareTo(MeasurementDone obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int x = _tag;
                        int y = obj._tag;

                        if (x == y)
                        {
                            return 0;
                        }
                        else
                        {
                            return x - y;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            public int CompareTo(object obj)
            {
                // Casts without a type test, so an argument of another type throws
                // InvalidCastException; null passes the cast and is then ranked as null.
                return CompareTo((MeasurementDone)obj);
            }
            /// <summary>
            /// The comparer argument is not consulted; the result equals the typed CompareTo
            /// because the tag is a plain int.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (MeasurementDone)obj;

                if (this != null)
                {
                    if (other != null)
                    {
                        int x = _tag;
                        int y = other._tag;

                        if (x == y)
                        {
                            return 0;
                        }
                        else
                        {
                            return x - y;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (other != null)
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
            /// The hash is the tag itself, 0 for DlsDone and 1 for ElsDone, which stays consistent
            /// with equality by tag.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return _tag;
                }

                return 0;
            }
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Returns false for null or for any object that is not a MeasurementDone; otherwise
            /// compares tags and ignores the comparer.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    var other = obj as MeasurementDone;

                    if (other != null)
                    {
                        return _tag == other._tag;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return false;
                    }

                    return true;
                }
            }
            public bool Equals(MeasurementDone obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int x = _tag;
                        int y = obj._tag;

                        return x == y;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return false;
                    }

                    return true;
                }
            }
            /// <summary>
            /// Delegates to the typed Equals after an as-cast, so objects of any other type are
            /// simply unequal rather than throwing.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var other = obj as MeasurementDone;

                if (other != null)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Record of two flags, waitForDls and waitForEls, stored in
        /// PressurizationCollectionParameters and handed to defaultState when the initial
        /// collection State is built. Structural equality compares both fields; ordering compares
        /// waitForDls first and uses waitForEls only to break a tie.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class MeasurementWait : IEquatable<MeasurementWait>, IStructuralEquatable, IComparable<MeasurementWait>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _waitForDls;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _waitForEls;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal bool waitForDls
            {
                get
                {
                    return _waitForDls;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal bool waitForEls
            {
                get
                {
                    return _waitForEls;
                }
            }
            internal MeasurementWait(bool waitForDls, bool waitForEls)
            {
                _waitForDls = waitForDls;
                _waitForEls = waitForEls;
            }
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MeasurementWait, string>>(new PrintfFormat<FSharpFunc<MeasurementWait, string>, Unit, string, string, MeasurementWait>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Lexicographic comparison using bool ordering, where false sorts before true.
            /// Example: (false, true) against (true, false) is decided by the first field alone and
            /// is negative; (true, false) against (true, true) ties on waitForDls and returns
            /// false.CompareTo(true), which is negative. Null ranks lowest.
            /// </summary>
            public int CompareTo(MeasurementWait obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        {
                            bool x = _waitForDls;
                            bool y = obj._waitForDls;
                            int i1 = x.CompareTo(y);

                            // Any nonzero result from waitForDls is returned unchanged; only an
                            // exact tie falls through to compare waitForEls.
                            if (i1 < 0)
                            {
                                return i1;
                            }
                            else
                            {
                                if (i1 > 0)
                                {
                                    return i1;
                                }
                                else
                                {
                                    {
                                        bool x1 = _waitForEls;
                                        bool y1 = obj._waitForEls;
                                        return x1.CompareTo(y1);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            public int CompareTo(object obj)
            {
                return CompareTo((MeasurementWait)obj);
            }
            /// <summary>
            /// Same ordering as the typed CompareTo; the comparer argument is ignored because both
            /// fields are plain bools.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (MeasurementWait)obj;

                if (this != null)
                {
                    if (other != null)
                    {
                        {
                            bool x = _waitForDls;
                            bool y = other._waitForDls;
                            int i1 = x.CompareTo(y);

                            if (i1 < 0)
                            {
                                return i1;
                            }
                            else
                            {
                                if (i1 > 0)
                                {
                                    return i1;
                                }
                                else
                                {
                                    {
                                        bool x1 = _waitForEls;
                                        bool y1 = other._waitForEls;

                                        return x1.CompareTo(y1);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (other != null)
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
            /// Folds the fields into the hash in reverse declaration order, waitForEls first and
            /// then waitForDls, each step adding the constant, the field hash and shifted copies of
            /// the running value. bool.GetHashCode gives 1 for true and 0 for false. The additions
            /// wrap around on overflow in the default unchecked context, so the result can be any
            /// int.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;

                    num = -1640531527 + (_waitForEls.GetHashCode() + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_waitForDls.GetHashCode() + ((num << 6) + (num >> 2)));

                    return num;
                }

                return 0;
            }
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Equal only when the other object is a MeasurementWait with both flags matching;
            /// waitForDls is checked first, and a mismatch there returns false without reading
            /// waitForEls.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    var other = obj as MeasurementWait;

                    if (other != null)
                    {
                        if (_waitForDls == other._waitForDls)
                        {
                            return _waitForEls == other._waitForEls;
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
                    if (obj != null)
                    {
                        return false;
                    }

                    return true;
                }
            }
            public bool Equals(MeasurementWait obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_waitForDls == obj._waitForDls)
                        {
                            return _waitForEls == obj._waitForEls;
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
                    if (obj != null)
                    {
                        return false;
                    }

                    return true;
                }
            }
            public sealed override bool Equals(object obj)
            {
                var other = obj as MeasurementWait;

                if (other != null)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Settings for one collection run: a name, the MeasurementWait flags, and a callback
        /// invoked once the run finishes. Equality and hashing use only the name, so two parameter
        /// sets with the same name but different waits or callbacks count as equal. Ordering is not
        /// provided. The callback is an F# function from int to unit.
        /// </summary>
        [Serializable]
        [CustomEquality]
        [NoComparison]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class PressurizationCollectionParameters
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _name;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MeasurementWait _measurementWait;

            /// <summary>
            /// Invoked by CollectionDone with the argument 1 when the run finishes, on both the
            /// collected path and the skipped path.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<int, Unit> _onReadingDone;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal string name
            {
                get
                {
                    return _name;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal MeasurementWait measurementWait
            {
                get
                {
                    return _measurementWait;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal FSharpFunc<int, Unit> onReadingDone
            {
                get
                {
                    return _onReadingDone;
                }
            }
            internal PressurizationCollectionParameters(string name, MeasurementWait measurementWait, FSharpFunc<int, Unit> onReadingDone)
            {
                _name = name;
                _measurementWait = measurementWait;
                _onReadingDone = onReadingDone;
            }
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PressurizationCollectionParameters, string>>(new PrintfFormat<FSharpFunc<PressurizationCollectionParameters, string>, Unit, string, string, PressurizationCollectionParameters>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Only _name takes part. string.Equals accepts nulls, so two parameter sets with null
            /// names are equal, while a null argument or an object of another type gives false.
            /// </summary>
            public override bool Equals(object other)
            {
                var that = other as PressurizationCollectionParameters;

                return that != null && string.Equals(_name, that._name);
            }
            /// <summary>
            /// Kept consistent with Equals by hashing the name alone; a null _name makes this call
            /// throw NullReferenceException, so parameters used as dictionary keys need a non-null
            /// name.
            /// </summary>
            public override int GetHashCode()
            {
                return _name.GetHashCode();
            }
        }

        /// <summary>
        /// Final continuation of the chain. It receives the PressurizationData from
        /// CollectFromState, whether collected or empty, calls the onReadingDone callback, logs
        /// completion and returns the data unchanged as the result of collectPressurization.
        /// </summary>
        [Serializable]
        internal sealed class CollectionDone : FSharpFunc<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
        {
            public PressurizationCollectionParameters parameters;

            [DebuggerNonUserCode]
            internal CollectionDone(PressurizationCollectionParameters parameters)
            {
                this.parameters = parameters;
            }
            public override WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(TORRETO.DynamoCore.Common.Measurements.PressurizationData pressurizationReading)
            {
                // Runs before the data is returned, so the callback also fires when collection was
                // skipped and no readings were taken.
                parameters._onReadingDone.Invoke(1);
                Private.log.Info("Done with Pressurization data collection");
                return WAkka.EventSourced.actor.Return<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(pressurizationReading);
            }
        }

        /// <summary>
        /// Stateless projection from a PressurizationReading to its highResolutionPressure, kept as
        /// one shared Instance for use with ListModule.Map.
        /// </summary>
        [Serializable]
        internal sealed class SelectHighResolutionPressure : FSharpFunc<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading, double>
        {
            [DebuggerNonUserCode]
            internal SelectHighResolutionPressure()
            {
            }
            public override double Invoke(TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading r)
            {
                return r.highResolutionPressure;
            }
            internal static readonly SelectHighResolutionPressure Instance = new SelectHighResolutionPressure();
        }

        /// <summary>
        /// Turns the reading list produced by collectReadings into a PressurizationData that holds
        /// only the high-resolution pressure values.
        /// </summary>
        [Serializable]
        internal sealed class ToPressurizationData : FSharpFunc<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading>, WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
        {
            [DebuggerNonUserCode]
            internal ToPressurizationData()
            {
            }
            public override WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading> readings)
            {
                // Map keeps list order, and collectReadings builds its list by prepending, so
                // values come out newest first. Example: readings received as r1, r2, r3 arrive
                // here as [r3; r2; r1] and become [p3; p2; p1].
                FSharpList<double> values = ListModule.Map<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading, double>(SelectHighResolutionPressure.Instance, readings);

                return WAkka.EventSourced.actor.Return<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new TORRETO.DynamoCore.Common.Measurements.PressurizationData(values));
            }
            internal static readonly ToPressurizationData Instance = new ToPressurizationData();
        }

        /// <summary>
        /// Continuation that receives the State produced by getInstState and decides whether to
        /// collect. Collection happens only when the update reported hardware present and a
        /// Pressurize pressure state; every other combination, including the fallback used when the
        /// update carried no pressurization part, yields empty data. Both paths end in
        /// CollectionDone.
        /// </summary>
        [Serializable]
        internal sealed class CollectFromState<TWfResult> : FSharpFunc<Private.State, WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<TWfResult> ctx;
            public PressurizationCollectionParameters parameters;

            [DebuggerNonUserCode]
            internal CollectFromState(WorkflowTypes.Context<TWfResult> ctx, PressurizationCollectionParameters parameters)
            {
                this.ctx = ctx;
                this.parameters = parameters;
            }
            public override WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Private.State instRes)
            {
                Private.log.Debug("Got init instrument state");

                // Created up front so that both branches below finish through the same step.
                var collectionDone = new CollectionDone(parameters);

                var pressureState = instRes.pressureState;
                WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> collectData;

                // Both conditions are required: absent hardware skips even when the state is
                // Pressurize, and present hardware in any other pressure state skips too.
                if (instRes.isHardwarePresent && pressureState.IsPressurize)
                {
                    Private.log.Debug("Collecting Pressurization Reading");
                    // The State returned by getInstState, with its done flags and starting
                    // readings, seeds the reading loop directly.
                    collectData = WAkka.Common.CommonActions.bindBase(ToPressurizationData.Instance, Private.collectReadings(ctx, instRes));
                }
                else
                {
                    Private.log.Debug("Not pressurizing. Skipping Pressurization collection");
                    // An empty list stands for no data, so the skipped path still produces a
                    // PressurizationData instead of a failure.
                    collectData = WAkka.EventSourced.actor.Return<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new TORRETO.DynamoCore.Common.Measurements.PressurizationData(FSharpList<double>.Empty));
                }
                return WAkka.Common.CommonActions.bindBase(collectionDone, collectData);
            }
        }

        /// <summary>
        /// Runs once both subscriptions have been sent. It waits for one StateUpdate starting from
        /// the State that defaultState builds from parameters.measurementWait, then passes the
        /// updated State to CollectFromState. The ten-second wait inside getInstState therefore
        /// begins only after the StateUpdate subscription has been sent.
        /// </summary>
        [Serializable]
        internal sealed class AfterStateSubscribed<TWfResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<TWfResult> ctx;
            public PressurizationCollectionParameters parameters;

            [DebuggerNonUserCode]
            internal AfterStateSubscribed(WorkflowTypes.Context<TWfResult> ctx, PressurizationCollectionParameters parameters)
            {
                this.ctx = ctx;
                this.parameters = parameters;
            }
            public override WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit unit)
            {
                // Whatever done flags and readings the initial State holds flow unchanged through
                // updateState into the reading loop; only hardware presence and pressure state are
                // replaced.
                return WAkka.Common.CommonActions.bindBase(new CollectFromState<TWfResult>(ctx, parameters), Private.getInstState(ctx, Private.defaultState(parameters.measurementWait)));
            }
        }

        /// <summary>
        /// Second step, run after the Reading subscription is sent. It subscribes the same actor to
        /// StateUpdate messages through ctx.bgu and then continues with AfterStateSubscribed.
        /// </summary>
        [Serializable]
        internal sealed class AfterReadingsSubscribed<TWfResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<TWfResult> ctx;
            public PressurizationCollectionParameters parameters;
            public Akkling.ActorRefs.IActorRef<object> self;

            [DebuggerNonUserCode]
            internal AfterReadingsSubscribed(WorkflowTypes.Context<TWfResult> ctx, PressurizationCollectionParameters parameters, Akkling.ActorRefs.IActorRef<object> self)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.self = self;
            }
            public override WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit unit)
            {
                AfterStateSubscribed<TWfResult> afterStateSubscribed;
                afterStateSubscribed = new AfterStateSubscribed<TWfResult>(ctx, parameters);
                WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> subscribeState;
                // Retype gives a reference typed for StateUpdate so the PubSub Subscribe message
                // has the expected type parameter; the reference still points at the actor
                // captured as self.
                subscribeState = WAkka.Common.CommonActions.send<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ctx.bgu, TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>.NewSubscribe(self.Retype<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>()));
                return WAkka.Common.CommonActions.bindBase(afterStateSubscribed, subscribeState);
            }
        }

        /// <summary>
        /// First step after getActor: logs the start, subscribes this actor to Reading messages
        /// through ctx.bgs, then passes self on to AfterReadingsSubscribed. The reading
        /// subscription is sent before the state subscription and before the state wait, so it is
        /// already in place when the collection decision is made.
        /// </summary>
        [Serializable]
        internal sealed class StartCollection<TWfResult> : FSharpFunc<Akkling.ActorRefs.IActorRef<object>, WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<TWfResult> ctx;
            public PressurizationCollectionParameters parameters;

            [DebuggerNonUserCode]
            internal StartCollection(WorkflowTypes.Context<TWfResult> ctx, PressurizationCollectionParameters parameters)
            {
                this.ctx = ctx;
                this.parameters = parameters;
            }
            public override WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.PressurizationData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Akkling.ActorRefs.IActorRef<object> self)
            {
                Private.log.Info("Starting pressurization data collection");

                // Subscribe wraps a reference retyped to Reading; collectReading later receives
                // those messages as plain objects and HandleMessage sorts them.
                return WAkka.Common.CommonActions.bindBase(new AfterReadingsSubscribed<TWfResult>(ctx, parameters, self), WAkka.Common.CommonActions.send<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ctx.bgs, TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>.NewSubscribe(self.Retype<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>())));
            }
        }

        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static partial class Private
        {
            /// <summary>
            /// Logger used by every step in this module for start, skip, timeout and completion
            /// messages.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            internal static NLog.Logger log
            {
                get
                {
                    return g.m.DynamoCore.Collection.CollectPressurizationData.Logger;
                }
            }

            /// <summary>
            /// Converts a Result into an action: Ok continues with its value, Error stops the actor
            /// action and drops the error value. In persistResult it runs after ReportError, so the
            /// error has already been sent to ctx.bgo when it is discarded here.
            /// </summary>
            internal static WAkka.Common.CommonActions.ActionBase<a, WAkka.EventSourced.EventSourcedExtra<c>> checkResult<a, b, c>(FSharpResult<a, b> res)
            {
                if (res.IsOk)
                {
                    return WAkka.EventSourced.actor.Return<a, WAkka.EventSourced.EventSourcedExtra<c>>(res.ResultValue);
                }
                else
                {
                    return WAkka.Common.CommonActions.stop<a, WAkka.EventSourced.EventSourcedExtra<c>>();
                }
            }
            /// <summary>
            /// Wraps a simple action yielding a Result so that failures are reported, the outcome
            /// passes through WorkflowTypes.persistAction, and only Ok values continue. The action
            /// runs first; ReportError sends a WorkflowError termination event to ctx.bgo on
            /// failure and passes the Result on; persistAction lifts that simple action into the
            /// event-sourced action type; CheckPersistedResult then returns the value or stops. The
            /// error report always precedes the stop.
            /// </summary>
            [CompilationArgumentCounts(new int[]
            {
                              1,
                              1
            })]
            internal static WAkka.Common.CommonActions.ActionBase<b, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> persistResult<a, b>(WorkflowTypes.Context<a> ctx, WAkka.Common.CommonActions.ActionBase<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra> action)
            {
                var reportError = new ReportError<a, b>(ctx);
                // bindBase takes the continuation first, so this reads inside out: action, then
                // reportError, then persistAction around that pair, then CheckPersistedResult.
                return WAkka.Common.CommonActions.bindBase(CheckPersistedResult<b>.Instance, WorkflowTypes.persistAction<a, FSharpResult<b, WorkflowTypes.WorkflowErrorType>>(ctx, WAkka.Common.CommonActions.bindBase(reportError, action)));
            }

            /// <summary>
            /// Builds the next State from a StateUpdate. getPressurizationState reads the optional
            /// pressurization part of update.state; when present, its IsHardwarePresent and State
            /// are copied in, and when absent the fallback is hardware absent with
            /// PressureState.Load, which makes CollectFromState skip collection. Done flags and
            /// readings carry over from curState unchanged.
            /// </summary>
            internal static State updateState(State curState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update)
            {
                FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IPressurizationState> pressurization = TORRETO.DynamoCore.Instrument.State.State.getPressurizationState.Invoke(update.state);

                FSharpOption<Tuple<bool, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState>> reported;

                // A null FSharpOption is None in compiled F#, so this is the Some test.
                if (pressurization != null)
                {
                    TORRETO.DynamoCore.Instrument.State.State.IPressurizationState value = pressurization.Value;
                    reported = FSharpOption<Tuple<bool, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState>>.Some(new Tuple<bool, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState>(value.IsHardwarePresent, value.State));
                }
                else
                {
                    reported = null;
                }

                // Fallback for an update with no pressurization part; because hardware is marked
                // absent, it can never lead to collection.
                TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState state = TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Load;

                var fallback = new Tuple<bool, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState>(false, state);

                var current = ((reported != null) ? (reported.Value) : fallback);

                return new State
                (
                    current.Item1,
                    current.Item2,
                    curState.dlsDone,
                    curState.elsDone,
                    curState.readings
                );
            }

            /// <summary>
            /// Waits for one StateUpdate message, up to ten seconds, and applies it to curState
            /// through HandleStateUpdate. Receive.Only yields an option, None when the wait ends
            /// without a StateUpdate; that becomes a SetStateError result, which persistResult
            /// reports to ctx.bgo before stopping, so the run never reaches CollectFromState in
            /// that case.
            /// </summary>
            [CompilationArgumentCounts(new int[] {1, 1})]
            internal static WAkka.Common.CommonActions.ActionBase<State, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> getInstState<TWfResult>(WorkflowTypes.Context<TWfResult> ctx, State curState)
            {
                // Only one StateUpdate is taken here; later updates are not applied to this State.
                return persistResult<TWfResult, State>(ctx, WAkka.Common.CommonActions.bindBase(new HandleStateUpdate(curState), WAkka.Simple.Actions.Receive.Only<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(TimeSpan.FromSeconds(10.0), null)));
            }

            /// <summary>
            /// Waits for the next message of any type and classifies it with HandleMessage. Only
            /// pressurization readings and MeasurementDone signals produce a result; anything else
            /// makes HandleMessage call this method again, so receiving continues until one of
            /// those two arrives. The state argument is only passed along for that retry.
            /// </summary>
            internal static WAkka.Common.CommonActions.ActionBase<CollectAcqsRes, WAkka.Simple.SimpleExtra> collectReading(State state)
            {
                return WAkka.Common.CommonActions.bindBase<object, CollectAcqsRes, WAkka.Simple.SimpleExtra>(new HandleMessage(state), WAkka.Simple.Actions.Receive.Any());
            }

            /// <summary>
            /// One iteration of the reading loop: receive a classified message, pass it through
            /// WorkflowTypes.persistAction, then let HandleCollectAcqsRes update State and either
            /// finish or call this method again with the new State. Each classified message is its
            /// own persistAction step, and the loop ends only when a reading arrives after both
            /// done flags are set.
            /// </summary>
            [CompilationArgumentCounts(new int[] {1, 1})]
            internal static WAkka.Common.CommonActions.ActionBase<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> collectReadings<TWfResult>(WorkflowTypes.Context<TWfResult> ctx, State state)
            {
                // persistAction is given the simple receive action, and HandleCollectAcqsRes runs
                // on the value it yields, so every classified message passes through persistAction
                // before State changes.
                return WAkka.Common.CommonActions.bindBase(new HandleCollectAcqsRes<TWfResult>(ctx, state), WorkflowTypes.persistAction<TWfResult, CollectAcqsRes>(ctx, collectReading(state)));
            }

            /// <summary>
            /// Immutable record threaded through the collection: whether pressurization hardware is
            /// present, the reported pressure state, whether DlsDone and ElsDone have been seen,
            /// and the readings gathered so far. Each step builds a new State rather than changing
            /// the old one, so every HandleMessage and HandleCollectAcqsRes closure holds the State
            /// of its own iteration.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool _isHardwarePresent;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState _pressureState;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool _dlsDone;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool _elsDone;

                /// <summary>
                /// Built by prepending in HandleCollectAcqsRes, so the head is the most recently
                /// received reading.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading> _readings;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal bool isHardwarePresent
                {
                    get
                    {
                        return _isHardwarePresent;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState pressureState
                {
                    get
                    {
                        return _pressureState;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal bool dlsDone
                {
                    get
                    {
                        return _dlsDone;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal bool elsDone
                {
                    get
                    {
                        return _elsDone;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading> readings
                {
                    get
                    {
                        return _readings;
                    }
                }
                internal State(bool isHardwarePresent, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState pressureState, bool dlsDone, bool elsDone, FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading> readings)
                {
                    _isHardwarePresent = isHardwarePresent;
                    _pressureState = pressureState;
                    _dlsDone = dlsDone;
                    _elsDone = elsDone;
                    _readings = readings;
                }
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State, string>>(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
                }
                /// <summary>
                /// isHardwarePresent is compared first, false before true; a negative result
                /// decides at once, and otherwise the result so far and both records go to
                /// compareRest for the remaining work. Null ranks below any State.
                /// </summary>
                public int CompareTo(State obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            int i1 = _isHardwarePresent.CompareTo(obj._isHardwarePresent);

                            if (i1 < 0)
                            {
                                return i1;
                            }
                            else
                            {
                                return Private.compareRest(this, obj, i1, null);
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        if (obj != null)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                public int CompareTo(object obj)
                {
                    return CompareTo((State)obj);
                }
                /// <summary>
                /// Only the null cases are decided here; the field-by-field work is passed to
                /// compareWithComparer with the supplied comparer.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (State)obj;

                    if (this != null)
                    {
                        if (other != null)
                        {
                            return Private.compareWithComparer(comp, this, other, null);
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        if (other != null)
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
                /// Combines all five fields in reverse declaration order, readings first and
                /// isHardwarePresent last, with wraparound arithmetic. pressureState and readings
                /// hash through the comparer, the bools through bool.GetHashCode.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        int num = 0;
                        num = -1640531527 + (_readings.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (_elsDone.GetHashCode() + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (_dlsDone.GetHashCode() + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (_pressureState.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (_isHardwarePresent.GetHashCode() + ((num << 6) + (num >> 2)));
                        return num;
                    }

                    return 0;
                }
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }
                /// <summary>
                /// Compares fields in declaration order and returns false at the first mismatch;
                /// pressureState and readings use the supplied comparer, so readings are compared
                /// element by element.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        var other = obj as State;

                        if (other != null)
                        {
                            if (_isHardwarePresent == other._isHardwarePresent)
                            {
                                TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState thisPressureState = _pressureState;
                                TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState otherPressureState = other._pressureState;

                                if (thisPressureState.Equals(otherPressureState, comp))
                                {
                                    if (_dlsDone == other._dlsDone)
                                    {
                                        if (_elsDone == other._elsDone)
                                        {
                                            var thisReadings = _readings;
                                            var otherReadings = other._readings;
                                            return thisReadings.Equals(otherReadings, comp);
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
                        if (obj != null)
                        {
                            return false;
                        }

                        return true;
                    }
                }
                /// <summary>
                /// Same field order as the comparer version, but readings go through F# generic
                /// equality and pressureState through its own Equals.
                /// </summary>
                public bool Equals(State obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            if (_isHardwarePresent == obj._isHardwarePresent)
                            {
                                if (_pressureState.Equals(obj._pressureState))
                                {
                                    if (_dlsDone == obj._dlsDone)
                                    {
                                        if (_elsDone == obj._elsDone)
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading>>(_readings, obj._readings);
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
                        if (obj != null)
                        {
                            return false;
                        }

                        return true;
                    }
                }
                public sealed override bool Equals(object obj)
                {
                    var other = obj as State;

                    if (other != null)
                    {
                        return Equals(other);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Result of one receive in the reading loop: GotReading carries a
            /// PressurizationReading and GotMeasurementDone carries a MeasurementDone.
            /// HandleMessage creates these and HandleCollectAcqsRes consumes them; it is the value
            /// passed through persistAction in collectReadings. Tag is 0 for GotReading and 1 for
            /// GotMeasurementDone.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal abstract class CollectAcqsRes : IEquatable<CollectAcqsRes>, IStructuralEquatable, IComparable<CollectAcqsRes>, IComparable, IStructuralComparable
            {
                [DebuggerNonUserCode]
                internal CollectAcqsRes()
                {
                }

                /// <summary>
                /// Factory used by HandleMessage; each call allocates a new case object around the
                /// reading.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                internal static CollectAcqsRes NewGotReading(TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item)
                {
                    return new CollectAcqsRes.GotReading(item);
                }

                /// <summary>
                /// Type tests on the nested case classes; these and Tag tell the cases apart
                /// without casting.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                [DebuggerNonUserCode]
                internal bool IsGotReading
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this is CollectAcqsRes.GotReading;
                    }
                }

                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                internal static CollectAcqsRes NewGotMeasurementDone(MeasurementDone item)
                {
                    return new CollectAcqsRes.GotMeasurementDone(item);
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                [DebuggerNonUserCode]
                internal bool IsGotMeasurementDone
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this is CollectAcqsRes.GotMeasurementDone;
                    }
                }

                /// <summary>
                /// Tests GotMeasurementDone first; anything that is not GotMeasurementDone counts
                /// as 0.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                [DebuggerNonUserCode]
                internal int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        if (this is CollectAcqsRes.GotMeasurementDone)
                        {
                            return 1;
                        }
                        else
                        {
                            if (this is CollectAcqsRes.GotReading)
                            {
                                return 0;
                            }
                        }

                        return 0;
                    }
                }

                [DebuggerNonUserCode]
                [SpecialName]
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectAcqsRes, string>>(new PrintfFormat<FSharpFunc<CollectAcqsRes, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectAcqsRes, string>>(new PrintfFormat<FSharpFunc<CollectAcqsRes, string>, Unit, string, string, CollectAcqsRes>("%+A")).Invoke(this);
                }
                /// <summary>
                /// Values of different cases order by tag, so any GotReading sorts before any
                /// GotMeasurementDone (0 - 1 = -1); values of the same case compare their payloads
                /// with the generic comparer. Null ranks lowest.
                /// </summary>
                public int CompareTo(CollectAcqsRes obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            {
                                int caseTag;
                                var thisRes = this;

                                if (thisRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag = 1;
                                }
                                else
                                {
                                    caseTag = 0;
                                }
                                int caseTag1;
                                var otherRes = obj;

                                if (otherRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag1 = 1;
                                }
                                else
                                {
                                    caseTag1 = 0;
                                }

                                if (caseTag == caseTag1)
                                {
                                    if (this is CollectAcqsRes.GotReading)
                                    {
                                        var thisReading = (CollectAcqsRes.GotReading)this;
                                        var otherReading = (CollectAcqsRes.GotReading)obj;
                                        TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item = thisReading.item;
                                        TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item2 = otherReading.item;
                                        return item.CompareTo(item2, LanguagePrimitives.GenericComparer);
                                    }
                                    else
                                    {
                                        var thisDone = (CollectAcqsRes.GotMeasurementDone)this;
                                        var otherDone = (CollectAcqsRes.GotMeasurementDone)obj;
                                        MeasurementDone item3 = thisDone.item;
                                        MeasurementDone item4 = otherDone.item;
                                        return item3.CompareTo(item4, LanguagePrimitives.GenericComparer);
                                    }
                                }
                                else
                                {
                                    return caseTag - caseTag1;
                                }
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        if (obj != null)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                public int CompareTo(object obj)
                {
                    return CompareTo((CollectAcqsRes)obj);
                }
                /// <summary>
                /// Same ordering as the typed CompareTo, but payloads are compared with the
                /// supplied comparer.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (CollectAcqsRes)obj;

                    if (this != null)
                    {
                        if (other != null)
                        {
                            {
                                int caseTag;
                                var thisRes = this;

                                if (thisRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag = 1;
                                }
                                else
                                {
                                    caseTag = 0;
                                }
                                int caseTag1;
                                var otherRes = other;

                                if (otherRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag1 = 1;
                                }
                                else
                                {
                                    caseTag1 = 0;
                                }

                                if (caseTag == caseTag1)
                                {
                                    if (this is CollectAcqsRes.GotReading)
                                    {
                                        var thisReading = (CollectAcqsRes.GotReading)this;
                                        var otherReading = (CollectAcqsRes.GotReading)other;
                                        return thisReading.item.CompareTo(otherReading.item, comp);
                                    }
                                    else
                                    {
                                        var thisDone = (CollectAcqsRes.GotMeasurementDone)this;
                                        var otherDone = (CollectAcqsRes.GotMeasurementDone)other;
                                        return thisDone.item.CompareTo(otherDone.item, comp);
                                    }
                                }
                                else
                                {
                                    return caseTag - caseTag1;
                                }
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        if (other != null)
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
                /// The running value starts at the case tag before the payload hash is folded in.
                /// For tag 1 the seed adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so equal payload
                /// hashes in the two cases give results 64 apart.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        int num = 0;

                        if (this is CollectAcqsRes.GotReading)
                        {
                            var thisReading = (CollectAcqsRes.GotReading)this;
                            num = 0;
                            num = -1640531527 + (thisReading.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));

                            return num;
                        }
                        else
                        {
                            var thisDone = (CollectAcqsRes.GotMeasurementDone)this;
                            num = 1;
                            num = -1640531527 + (thisDone.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));

                            return num;
                        }
                    }

                    return 0;
                }
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }
                /// <summary>
                /// Different cases are never equal; same cases compare payloads with the supplied
                /// comparer. Null equals only null.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        var other = obj as CollectAcqsRes;

                        if (other != null)
                        {
                            {
                                int caseTag;
                                var thisRes = this;

                                if (thisRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag = 1;
                                }
                                else
                                {
                                    caseTag = 0;
                                }
                                int caseTag1;
                                var otherRes = other;

                                if (otherRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag1 = 1;
                                }
                                else
                                {
                                    caseTag1 = 0;
                                }

                                if (caseTag == caseTag1)
                                {
                                    if (this is CollectAcqsRes.GotReading)
                                    {
                                        var thisReading = (CollectAcqsRes.GotReading)this;
                                        var otherReading = (CollectAcqsRes.GotReading)other;
                                        TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item = thisReading.item;
                                        TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item2 = otherReading.item;

                                        return item.Equals(item2, comp);
                                    }
                                    else
                                    {
                                        var thisDone = (CollectAcqsRes.GotMeasurementDone)this;
                                        var otherDone = (CollectAcqsRes.GotMeasurementDone)other;
                                        MeasurementDone item3 = thisDone.item;
                                        MeasurementDone item4 = otherDone.item;

                                        return item3.Equals(item4, comp);
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (obj != null)
                        {
                            return false;
                        }

                        return true;
                    }
                }
                /// <summary>
                /// Same decisions as the comparer version, but payloads use their own Equals.
                /// </summary>
                public bool Equals(CollectAcqsRes obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            {
                                int caseTag;
                                var thisRes = this;

                                if (thisRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag = 1;
                                }
                                else
                                {
                                    caseTag = 0;
                                }
                                int caseTag1;
                                var otherRes = obj;

                                if (otherRes is CollectAcqsRes.GotMeasurementDone)
                                {
                                    caseTag1 = 1;
                                }
                                else
                                {
                                    caseTag1 = 0;
                                }

                                if (caseTag == caseTag1)
                                {
                                    if (this is CollectAcqsRes.GotReading)
                                    {
                                        var thisReading = (CollectAcqsRes.GotReading)this;
                                        var otherReading = (CollectAcqsRes.GotReading)obj;

                                        return thisReading.item.Equals(otherReading.item);
                                    }
                                    else
                                    {
                                        var thisDone = (CollectAcqsRes.GotMeasurementDone)this;
                                        var otherDone = (CollectAcqsRes.GotMeasurementDone)obj;

                                        return thisDone.item.Equals(otherDone.item);
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (obj != null)
                        {
                            return false;
                        }

                        return true;
                    }
                }
                public sealed override bool Equals(object obj)
                {
                    var other = obj as CollectAcqsRes;

                    if (other != null)
                    {
                        return Equals(other);
                    }
                    else
                    {
                        return false;
                    }
                }
                /// <summary>
                /// Case carrying one PressurizationReading taken from a Pressurization Reading
                /// message; HandleCollectAcqsRes prepends it to State.readings.
                /// </summary>
                [SpecialName]
                [Serializable]
                [DebuggerTypeProxy(typeof(CollectAcqsRes.GotReadingDebugView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class GotReading : CollectAcqsRes
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item;

                    [DebuggerNonUserCode]
                    internal GotReading(TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item)
                        : base()
                    {
                        this.item = item;
                    }

                    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    internal TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return item;
                        }
                    }
                }

                /// <summary>
                /// Case carrying a DlsDone or ElsDone signal; HandleCollectAcqsRes sets the
                /// matching flag from it.
                /// </summary>
                [SpecialName]
                [Serializable]
                [DebuggerTypeProxy(typeof(CollectAcqsRes.GotMeasurementDoneDebugView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class GotMeasurementDone : CollectAcqsRes
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly MeasurementDone item;

                    [DebuggerNonUserCode]
                    internal GotMeasurementDone(MeasurementDone item)
                        : base()
                    {
                        this.item = item;
                    }

                    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    internal MeasurementDone Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return item;
                        }
                    }
                }

                /// <summary>
                /// Debugger proxy named by DebuggerTypeProxy on GotReading, exposing its payload as
                /// Item.
                /// </summary>
                [SpecialName]
                internal class GotReadingDebugView
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal CollectAcqsRes.GotReading _obj;

                    [DebuggerNonUserCode]
                    public GotReadingDebugView(CollectAcqsRes.GotReading obj)
                    {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    public TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Debugger proxy named by DebuggerTypeProxy on GotMeasurementDone, exposing its
                /// payload as Item.
                /// </summary>
                [SpecialName]
                internal class GotMeasurementDoneDebugView
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal CollectAcqsRes.GotMeasurementDone _obj;

                    [DebuggerNonUserCode]
                    public GotMeasurementDoneDebugView(CollectAcqsRes.GotMeasurementDone obj)
                    {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    public MeasurementDone Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj.item;
                        }
                    }
                }
            }

            /// <summary>
            /// Last step of persistResult: applies checkResult to the Result coming out of
            /// persistAction, so Ok values continue and errors stop the action. Holds no state, so
            /// one Instance is shared per type argument.
            /// </summary>
            [Serializable]
            internal sealed class CheckPersistedResult<b> : FSharpFunc<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Common.CommonActions.ActionBase<b, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
            {
                [DebuggerNonUserCode]
                internal CheckPersistedResult()
                {
                }
                public override WAkka.Common.CommonActions.ActionBase<b, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(FSharpResult<b, WorkflowTypes.WorkflowErrorType> res)
                {
                    return Private.checkResult<b, WorkflowTypes.WorkflowErrorType, WAkka.EventSourced.NoSnapshotExtra>(res);
                }
                internal static readonly CheckPersistedResult<b> Instance = new CheckPersistedResult<b>();
            }

            /// <summary>
            /// Closure that hands back the Result captured by ReportError once the notification
            /// step has run, so the Result reaching persistAction is the one that came in.
            /// </summary>
            [Serializable]
            internal sealed class ReturnResult<b> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra>>
            {
                public FSharpResult<b, WorkflowTypes.WorkflowErrorType> res;

                [DebuggerNonUserCode]
                internal ReturnResult(FSharpResult<b, WorkflowTypes.WorkflowErrorType> res)
                {
                    this.res = res;
                }
                public override WAkka.Common.CommonActions.ActionBase<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra> Invoke(Unit unitVar)
                {
                    return WAkka.Simple.actor.Return<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra>(res);
                }
            }

            /// <summary>
            /// Ends the error notification with unit, which compiled F# represents as null, so the
            /// send step has the same unit result type as the Zero used on the Ok path.
            /// </summary>
            [Serializable]
            internal sealed class ReturnUnit : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra>>
            {
                [DebuggerNonUserCode]
                internal ReturnUnit()
                {
                }
                public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra> Invoke(Unit unit)
                {
                    return WAkka.Simple.actor.Return<Unit, WAkka.Simple.SimpleExtra>(null);
                }
                internal static readonly ReturnUnit Instance = new ReturnUnit();
            }

            /// <summary>
            /// Side step inside persistResult. For an Error it sends a WorkflowError termination
            /// event carrying the error to ctx.bgo; for Ok it does nothing. Either way the original
            /// Result is passed on unchanged, so CheckPersistedResult still sees the error and
            /// stops.
            /// </summary>
            [Serializable]
            internal sealed class ReportError<a, b> : FSharpFunc<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Common.CommonActions.ActionBase<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra>>
            {
                public WorkflowTypes.Context<a> ctx;

                [DebuggerNonUserCode]
                internal ReportError(WorkflowTypes.Context<a> ctx)
                {
                    this.ctx = ctx;
                }
                public override WAkka.Common.CommonActions.ActionBase<FSharpResult<b, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra> Invoke(FSharpResult<b, WorkflowTypes.WorkflowErrorType> res)
                {
                    var returnResult = new ReturnResult<b>(res);

                    WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra> notify;
                    // Only failures notify; the Ok path uses Zero so both branches are unit
                    // actions before ReturnResult runs.
                    if (!res.IsOk)
                    {
                        WorkflowTypes.WorkflowErrorType err = res.ErrorValue;

                        notify = WAkka.Common.CommonActions.bindBase(ReturnUnit.Instance, WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<a>, WAkka.Simple.SimpleExtra>(ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<a>.NewWorkflowError(err)));
                    }
                    else
                    {
                        notify = WAkka.Simple.actor.Zero<WAkka.Simple.SimpleExtra>();
                    }

                    return WAkka.Common.CommonActions.bindBase(returnResult, notify);
                }
            }

            /// <summary>
            /// Continuation of the timed StateUpdate wait. requireSome turns None into Error
            /// SetStateError and Some into Ok; an Ok update is applied with updateState, while an
            /// Error is logged as a timeout and returned as is for persistResult to report.
            /// </summary>
            [Serializable]
            internal sealed class HandleStateUpdate : FSharpFunc<FSharpOption<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, WAkka.Common.CommonActions.ActionBase<FSharpResult<State, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra>>
            {
                public State curState;
                [DebuggerNonUserCode]
                internal HandleStateUpdate(State curState)
                {
                    this.curState = curState;
                }
                public override WAkka.Common.CommonActions.ActionBase<FSharpResult<State, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra> Invoke(FSharpOption<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> msg)
                {
                    var result = FsToolkit.ErrorHandling.Result.requireSome<WorkflowTypes.WorkflowErrorType, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(WorkflowTypes.WorkflowErrorType.SetStateError, msg);

                    FSharpResult<State, WorkflowTypes.WorkflowErrorType> stateResult;
                    if (result.IsOk)
                    {
                        TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update = result.ResultValue;
                        // curState supplies the done flags and readings; the update supplies
                        // hardware presence and pressure state.
                        stateResult = FSharpResult<State, WorkflowTypes.WorkflowErrorType>.NewOk(Private.updateState(curState, update));
                    }
                    else
                    {
                        WorkflowTypes.WorkflowErrorType errorValue = result.ErrorValue;
                        Private.log.Error("Timed out waiting for state update");
                        stateResult = FSharpResult<State, WorkflowTypes.WorkflowErrorType>.NewError(errorValue);
                    }

                    return WAkka.Simple.actor.Return<FSharpResult<State, WorkflowTypes.WorkflowErrorType>, WAkka.Simple.SimpleExtra>(stateResult);
                }
            }

            /// <summary>
            /// Classifies one received message. A Reading of the Pressurization case becomes
            /// GotReading and a MeasurementDone becomes GotMeasurementDone. Any other Reading case,
            /// and any message of another type, reaches the last line and restarts the wait through
            /// collectReading, so such messages are dropped without ending the loop.
            /// </summary>
            [Serializable]
            internal sealed class HandleMessage : FSharpFunc<object, WAkka.Common.CommonActions.ActionBase<CollectAcqsRes, WAkka.Simple.SimpleExtra>>
            {
                public State state;

                [DebuggerNonUserCode]
                internal HandleMessage(State state)
                {
                    this.state = state;
                }
                public override WAkka.Common.CommonActions.ActionBase<CollectAcqsRes, WAkka.Simple.SimpleExtra> Invoke(object message)
                {
                    // A Reading of another case passes this test but not the inner one, and
                    // because the inner branch has no else it falls through to the retry below.
                    if (message is TORRETO.DynamoCore.Instrument.Data.Readings.Reading)
                    {
                        var reading = (TORRETO.DynamoCore.Instrument.Data.Readings.Reading)message;
                        if (reading.IsPressurization)
                        {
                            var pressurization = (TORRETO.DynamoCore.Instrument.Data.Readings.Reading.Pressurization)reading;
                            TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item = pressurization.Item;

                            // Only the PressurizationReading payload is kept; the surrounding
                            // Reading wrapper is discarded.
                            return WAkka.Simple.actor.Return<CollectAcqsRes, WAkka.Simple.SimpleExtra>(CollectAcqsRes.NewGotReading(item));
                        }
                    }
                    else
                    {
                        if (message is MeasurementDone)
                        {
                            var measurementDone = (MeasurementDone)message;
                            return WAkka.Simple.actor.Return<CollectAcqsRes, WAkka.Simple.SimpleExtra>(CollectAcqsRes.NewGotMeasurementDone(measurementDone));
                        }
                    }
                    // Retry path: waits again with the same State, to which nothing has been
                    // added.
                    return Private.collectReading(state);
                }
            }

            /// <summary>
            /// Picks the next step of the reading loop from one classified message. A done signal
            /// sets dlsDone or elsDone and keeps receiving; a reading is prepended and ends the
            /// loop only if both flags were already set. Trace from flags false and no readings: r1
            /// gives [r1] and continues; DlsDone sets dlsDone; r2 gives [r2; r1]; ElsDone sets
            /// elsDone but still continues; r3 gives [r3; r2; r1] and returns.
            /// </summary>
            [Serializable]
            internal sealed class HandleCollectAcqsRes<TWfResult> : FSharpFunc<CollectAcqsRes, WAkka.Common.CommonActions.ActionBase<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
            {
                public WorkflowTypes.Context<TWfResult> ctx;
                public State state;
                [DebuggerNonUserCode]
                internal HandleCollectAcqsRes(WorkflowTypes.Context<TWfResult> ctx, State state)
                {
                    this.ctx = ctx;
                    this.state = state;
                }
                public override WAkka.Common.CommonActions.ActionBase<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(CollectAcqsRes res)
                {
                    // Anything that is not GotReading is cast to GotMeasurementDone; a done signal
                    // never ends the loop by itself, even when it sets the last missing flag.
                    if (!(res is CollectAcqsRes.GotReading))
                    {
                        var gotMeasurementDone = (CollectAcqsRes.GotMeasurementDone)res;

                        MeasurementDone measurementDone = gotMeasurementDone.item;
                        State nextState;

                        // Any MeasurementDone that is not DlsDone is treated as ElsDone. A
                        // repeated signal sets an already true flag again and changes nothing.
                        if (measurementDone.IsDlsDone)
                        {
                            nextState = new State(state._isHardwarePresent, state._pressureState, true, state._elsDone, state._readings);
                            return Private.collectReadings(ctx, nextState);
                        }
                        else
                        {
                            nextState = new State(state._isHardwarePresent, state._pressureState, state._dlsDone, true, state._readings);
                            return Private.collectReadings(ctx, nextState);
                        }
                    }
                    else
                    {
                        var gotReading = (CollectAcqsRes.GotReading)res;

                        TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading item = gotReading.item;
                        // Prepending takes constant time per reading and leaves the list newest
                        // first; ToPressurizationData keeps that order.
                        FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading> readings = FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading>.Cons(item, state._readings);

                        // The flags tested are those from before this reading, and the reading is
                        // already in the list, so the reading that ends the loop is included in
                        // the result.
                        if (state._dlsDone && state._elsDone)
                        {
                            return WAkka.EventSourced.actor.Return<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(readings);
                        }
                        else
                        {
                            return Private.collectReadings(ctx, new State(state._isHardwarePresent, state._pressureState, state._dlsDone, state._elsDone, readings));
                        }
                    }
                }
            }
        }
    }
}
