/*
 * Builds the actor that turns daemon data messages into readings for a Dls instrument. create
 * picks a path from the mapping case: single-daemon and multi-daemon mappings each go to their own
 * start function, and any other case returns Error DlsNotSupported. On the multi-daemon path, run
 * builds one Aggregator per measured channel plus two FSharpRef cells. It then waits in
 * waitFirstSlice until a qualifying slice arrives from mapping.dhn, records that slice's time and
 * moves on to handleSlices. Every continuation captures the same Aggregator objects and cells,
 * which are changed in place, so state carries over from message to message without being passed
 * back. The Private helpers decode an ACF block from slice doubles, trim it by delay time and
 * threshold, and cut clamped windows from slice data.
 */
using Akka.Actor;
using Akkling;
using static TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TORRETO.FsUtilities;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using static TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using static TORRETO.DynamoCore.Instrument.InstrumentConstants;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using InstConsts = TORRETO.DynamoCore.Instrument.InstrumentConstants.InstrumentInfo;
using DlsSliceMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping;

namespace TORRETO.DynamoCore.Instrument.Data
{
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Dls
    {
        /// <summary>
        /// Logs its four main arguments at debug level, then dispatches on the mapping's union
        /// case. SingleDaemon and MultiDaemon each pass their payload, the daemon subscription map,
        /// the instrument constants and the reading receiver to the matching start function, and
        /// that function's Result is returned unchanged. A mapping of any other case yields Error
        /// DlsNotSupported and starts nothing.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static FSharpResult<IActorRef<Unit>, Dls.DlsError> create(IActorRefFactory parent, InstConsts instConsts, DlsMapping mapping, IActorRef<Reading> recv, FSharpMap<DaemonType, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>> daemons)
        {
            // The logger is a local of create and is not passed to either start function, so the
            // actors do their own logging through their contexts.
            NLog.Logger logger = NLog.LogManager.GetLogger("TORRETO.Dynamo.Data.Dls");
            logger.Info("Starting DLS actor");
            // Each %A line renders its argument with F# structured printing; the string is built
            // before Debug is called, whatever level is enabled.
            logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, IActorRefFactory>("parent = %A%P()", new object[] { parent }, new Type[] { typeof(IActorRefFactory) })));
            logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, DlsMapping>("mapping = %A%P()", new object[] { mapping }, new Type[] { typeof(DlsMapping) })));
            logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, FSharpMap<DaemonType, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>>("daemons = %A%P()", new object[] { daemons }, new Type[] { typeof(FSharpMap<DaemonType, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>) })));
            logger.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, IActorRef<Reading>>("recv = %A%P()", new object[] { recv }, new Type[] { typeof(IActorRef<Reading>) })));
            // The type tests select the mapping's union case, and item is that case's payload.
            if (mapping is DlsMapping.SingleDaemon singleDaemon)
            {
                return Dls.SingleDaemon.start(parent, daemons, instConsts, singleDaemon.item, recv);
            }
            if (mapping is DlsMapping.MultiDaemon multiDaemon)
            {
                return Dls.MultiDaemon.start(parent, daemons, instConsts, multiDaemon.item, recv);
            }
            // Reached only when the mapping is neither SingleDaemon nor MultiDaemon.
            return FSharpResult<IActorRef<Unit>, Dls.DlsError>.NewError(Dls.DlsError.DlsNotSupported);
        }

        /// <summary>
        /// Error union returned by create and the start functions. DlsNotSupported carries nothing
        /// and has one shared instance; MissingDaemons carries a list of daemon types. Tag is 0 for
        /// DlsNotSupported and 1 for MissingDaemons, and equality, ordering and hashing all look at
        /// that tag first and at the list second.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal abstract class DlsError : IEquatable<Dls.DlsError>, System.Collections.IStructuralEquatable, System.IComparable<Dls.DlsError>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The DlsNotSupported property returns this object every time, so any two values taken
            /// from the property are the same reference.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Dls.DlsError _unique_DlsNotSupported = new Dls.DlsError._DlsNotSupported();

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Dls.DlsError))]
            [System.Diagnostics.DebuggerNonUserCode]
            internal DlsError() { }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static Dls.DlsError DlsNotSupported { [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)] get => Dls.DlsError._unique_DlsNotSupported; }
            [DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsDlsNotSupported => this is Dls.DlsError._DlsNotSupported;

            /// <summary>
            /// Each call allocates a new case object; two MissingDaemons with equal lists are still
            /// equal through Equals, though they are distinct objects.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            internal static Dls.DlsError NewMissingDaemons(FSharpList<DaemonType> item)
            { return new Dls.DlsError.MissingDaemons(item); }
            [DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsMissingDaemons => this is Dls.DlsError.MissingDaemons;
            /// <summary>
            /// Any subclass other than MissingDaemons reports 0, which is why the comparison code
            /// below can treat "not MissingDaemons" as the DlsNotSupported case.
            /// </summary>
            [DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag => this is Dls.DlsError.MissingDaemons ? 1 : 0;
            /// <summary>
            /// Debugger text comes from the structured %A printer with a flag and precision;
            /// ToString below uses the same printer with plain %+A.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsError, string>>(new PrintfFormat<FSharpFunc<DlsError, string>, Unit, string, string, string>(@"%+0.8A")).Invoke(this); }

            public override string ToString()
            { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsError, string>>(new PrintfFormat<FSharpFunc<DlsError, string>, Unit, string, string, DlsError>(@"%+A")).Invoke(this); }

            /// <summary>
            /// Orders by tag first: num - num2 is -1 when this is DlsNotSupported and obj is
            /// MissingDaemons, and 1 the other way round. When the tags match, two DlsNotSupported
            /// values compare as 0 and two MissingDaemons values compare by their lists through the
            /// generic comparer. A null argument gives 1, so null sorts below any instance.
            /// </summary>
            public int CompareTo(Dls.DlsError obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this is Dls.DlsError.MissingDaemons ? 1 : 0;
                        int num2 = obj is Dls.DlsError.MissingDaemons ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is Dls.DlsError.MissingDaemons missingDaemons)
                            {
                                // Equal tags, with this being MissingDaemons, mean obj is
                                // MissingDaemons too, so the cast does not fail.
                                Dls.DlsError.MissingDaemons missingDaemons2 = (Dls.DlsError.MissingDaemons)obj;
                                // F# lists compare element by element, and a list that is a prefix
                                // of the other sorts first; for example, [a] sorts before [a; b].
                                return missingDaemons.item.CompareTo(missingDaemons2.item, LanguagePrimitives.GenericComparer);
                            }
                            return 0;
                        }
                        return num - num2;
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            /// <summary>
            /// Casts first, so an argument of another type throws InvalidCastException; null passes
            /// the cast and then takes the null branch.
            /// </summary>
            public int CompareTo(object obj)
            { return CompareTo((Dls.DlsError)obj); }

            /// <summary>
            /// Same ordering as CompareTo(DlsError), except that the daemon lists are compared
            /// through the supplied comparer. Structural comparison of containers that hold
            /// DlsError values can therefore pass its own comparer down to the list elements.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Dls.DlsError DlsError = (Dls.DlsError)obj;
                if (this != null)
                {
                    if ((Dls.DlsError)obj != null)
                    {
                        int num = this is Dls.DlsError.MissingDaemons ? 1 : 0;
                        int num2 = DlsError is Dls.DlsError.MissingDaemons ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is Dls.DlsError.MissingDaemons missingDaemons)
                            {
                                Dls.DlsError.MissingDaemons missingDaemons2 = (Dls.DlsError.MissingDaemons)DlsError;
                                return missingDaemons.item.CompareTo(missingDaemons2.item, comp);
                            }
                            return 0;
                        }
                        return num - num2;
                    }
                    return 1;
                }
                if ((Dls.DlsError)obj != null)
                {
                    return -1;
                }
                return 0;
            }
            /// <summary>
            /// DlsNotSupported hashes to 0. For MissingDaemons, num starts at 1, so the mixing term
            /// is (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 and the result is -1640531527 + listHash
            /// + 64. The list hash goes through comp, so it follows that comparer's view of each
            /// DaemonType.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    if (this is Dls.DlsError.MissingDaemons missingDaemons)
                    {
                        num = 1;
                        num = -1640531527 + (missingDaemons.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    return this is Dls.DlsError.MissingDaemons ? 1 : 0;
                }
                return 0;
            }

            /// <summary>
            /// Hashes through the generic equality comparer, so DaemonType elements are hashed
            /// structurally rather than by reference.
            /// </summary>
            public sealed override int GetHashCode()
            { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
            /// <summary>
            /// The tags must match; MissingDaemons lists are then compared through comp, and any
            /// two DlsNotSupported values are equal. Two nulls are equal, but null against an
            /// instance is not.
            /// </summary>
            internal bool Equals(Dls.DlsError obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this is Dls.DlsError.MissingDaemons ? 1 : 0;
                        int num2 = obj is Dls.DlsError.MissingDaemons ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is Dls.DlsError.MissingDaemons missingDaemons)
                            {
                                Dls.DlsError.MissingDaemons missingDaemons2 = (Dls.DlsError.MissingDaemons)obj;
                                return missingDaemons.item.Equals((object)missingDaemons2.item, comp);
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Any obj that is not a DlsError, including null, gives false before the comparer is
            /// used.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            { Dls.DlsError DlsError = this; Dls.DlsError DlsError2 = obj as Dls.DlsError; if (DlsError2 != null) { return DlsError.Equals(DlsError2, comp); } return false; }

            /// <summary>
            /// Same shape as the comparer overload, but the lists are compared with F# structural
            /// equality instead of a supplied comparer.
            /// </summary>
            public bool Equals(Dls.DlsError obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this is Dls.DlsError.MissingDaemons ? 1 : 0;
                        int num2 = obj is Dls.DlsError.MissingDaemons ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is Dls.DlsError.MissingDaemons missingDaemons)
                            {
                                Dls.DlsError.MissingDaemons missingDaemons2 = (Dls.DlsError.MissingDaemons)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(missingDaemons.item, missingDaemons2.item);
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Routes to Equals(DlsError); an object of any other type is unequal.
            /// </summary>
            public sealed override bool Equals(object obj)
            { Dls.DlsError DlsError = obj as Dls.DlsError; if (DlsError != null) { return Equals(DlsError); } return false; }

            /// <summary>
            /// Fieldless case class; the DlsNotSupported property hands out only the shared
            /// instance held in _unique_DlsNotSupported.
            /// </summary>
            [System.Diagnostics.DebuggerTypeProxy(typeof(DlsNotSupportedProxy))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [System.Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            internal class _DlsNotSupported : Dls.DlsError
            {
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Dls.DlsError))]
                [System.Diagnostics.DebuggerNonUserCode]
                internal _DlsNotSupported() { }

            }

            /// <summary>
            /// Case class carrying the daemon types; item is set once in the constructor and read
            /// through Item.
            /// </summary>
            [System.Diagnostics.DebuggerTypeProxy(typeof(MissingDaemonsProxy))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [System.Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            internal class MissingDaemons : Dls.DlsError
            {
                [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<DaemonType> item;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Dls.DlsError))]
                [System.Diagnostics.DebuggerNonUserCode]
                internal MissingDaemons(FSharpList<DaemonType> item) : base()
                { this.item = item; }
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal FSharpList<DaemonType> Item
                {
                    [DebuggerNonUserCode]
                    get
                    { return item; }
                }
            }

            /// <summary>
            /// Debugger view for the fieldless case; the debugger shows this proxy's members
            /// instead of the hidden raw fields.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class DlsNotSupportedProxy
            { [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Dls.DlsError._DlsNotSupported _obj; [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Dls.DlsError))] [System.Diagnostics.DebuggerNonUserCode] public DlsNotSupportedProxy(Dls.DlsError._DlsNotSupported obj) { _obj = obj; } }

            /// <summary>
            /// Debugger view for MissingDaemons; it exposes the list through Item while the raw
            /// field stays hidden.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class MissingDaemonsProxy
            {
                [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Dls.DlsError.MissingDaemons _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Dls.DlsError))]
                [System.Diagnostics.DebuggerNonUserCode]
                public MissingDaemonsProxy(MissingDaemons obj)
                {
                    _obj = obj;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public FSharpList<DaemonType> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        internal static partial class MultiDaemon
        {
            /// <summary>
            /// When mapping.dhx is present, getMapping picks one single-value mapping out of it,
            /// and the result is a width-1 aggregator at that mapping's daemon and input index.
            /// When mapping.dhx is absent, it returns an aggregator keyed to
            /// DaemonType.NewOther(999) with index 0 and length 0, whose Avg is always an empty
            /// array. The three selector singletons below are the only getMapping values passed in
            /// this file.
            /// </summary>
            internal static Aggregator slsAggregator(DlsSliceMapping mapping, FSharpFunc<aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon>, SingleValueMappingWithDaemon> getMapping)
            {
                if (mapping.dhx != null)
                {
                    return new Aggregator(getMapping.Invoke(mapping.dhx.Value));
                }
                return new Aggregator(DaemonType.NewOther(999), 0, 0);
            }

            /// <summary>
            /// Suspends the actor until the next DataMsg, then hands that message to a
            /// HandleSlicesReceive holding every aggregator, presence flag and cell. The
            /// Aggregators and the two FSharpRef cells are the same objects that run created, so
            /// each pass sees what earlier messages wrote into them. The has* flags and
            /// readingDuration are plain values fixed when run executed. unitVar0 is only the unit
            /// argument.
            /// </summary>
            internal static Effect<DataMsg> handleSlices(InstConsts instConsts, DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx, double readingDuration, Aggregator dlsIntensity, Aggregator temperature, bool hasSystemTemperature, Aggregator systemTemperature, bool hasBenchTemp, Aggregator benchTemperature, bool hasPalsAmplitude, Aggregator palsAmplitude, Aggregator n2Pressure, bool hasSls, Aggregator slsIntensity, Aggregator forwardMonitor, Aggregator laserMonitor, bool hasFanSpeed, Aggregator fanSpeed, bool hasLaserDriveCurrent, Aggregator laserDriveCurrent, bool hasEFieldCurrent, Aggregator eFieldCurrent, bool hasEFieldVoltage, Aggregator eFieldVoltage, FSharpRef<double> readingStartTime, FSharpRef<bool> acqStart, Unit unitVar0)
            {
                return Akkling.ComputationExpressions.actor.Bind<DataMsg>(ctx.Receive(), new Dls.MultiDaemon.HandleSlicesReceive(instConsts, mapping, recv, ctx, readingDuration, dlsIntensity, temperature, hasSystemTemperature, systemTemperature, hasBenchTemp, benchTemperature, hasPalsAmplitude, palsAmplitude, n2Pressure, hasSls, slsIntensity, forwardMonitor, laserMonitor, hasFanSpeed, fanSpeed, hasLaserDriveCurrent, laserDriveCurrent, hasEFieldCurrent, eFieldCurrent, hasEFieldVoltage, eFieldVoltage, readingStartTime, acqStart));
            }

            /// <summary>
            /// First state of the multi-daemon actor: it takes one message at a time and hands it
            /// to WaitFirstSliceReceive, which carries the same state as handleSlices. No
            /// aggregator is touched while in this state.
            /// </summary>
            internal static Effect<DataMsg> waitFirstSlice(InstConsts instConsts, DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx, double readingDuration, Aggregator dlsIntensity, Aggregator temperature, bool hasSystemTemperature, Aggregator systemTemperature, bool hasBenchTemp, Aggregator benchTemperature, bool hasPalsAmplitude, Aggregator palsAmplitude, Aggregator n2Pressure, bool hasSls, Aggregator slsIntensity, Aggregator forwardMonitor, Aggregator laserMonitor, bool hasFanSpeed, Aggregator fanSpeed, bool hasLaserDriveCurrent, Aggregator laserDriveCurrent, bool hasEFieldCurrent, Aggregator eFieldCurrent, bool hasEFieldVoltage, Aggregator eFieldVoltage, FSharpRef<double> readingStartTime, FSharpRef<bool> acqStart, Unit unitVar0)
            {
                return Akkling.ComputationExpressions.actor.Bind<DataMsg>(ctx.Receive(), new Dls.MultiDaemon.WaitFirstSliceReceive(instConsts, mapping, recv, ctx, readingDuration, dlsIntensity, temperature, hasSystemTemperature, systemTemperature, hasBenchTemp, benchTemperature, hasPalsAmplitude, palsAmplitude, n2Pressure, hasSls, slsIntensity, forwardMonitor, laserMonitor, hasFanSpeed, fanSpeed, hasLaserDriveCurrent, laserDriveCurrent, hasEFieldCurrent, eFieldCurrent, hasEFieldVoltage, eFieldVoltage, readingStartTime, acqStart));
            }

            /// <summary>
            /// Builds the per-actor state from the slice mapping and enters waitFirstSlice. Each
            /// call creates fresh Aggregators and cells, so two actors built from the same mapping
            /// share nothing. Optional channels get a has* flag together with an aggregator, and
            /// the aggregator is always non-null, so later code can rely on the flag alone.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
            internal static Effect<DataMsg> run(InstConsts instConsts, DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx)
            {
                // Reciprocal of mapping.dhm; for example, 4 gives 0.25 and 10 gives 0.1. The
                // literal 1.0 makes this double division, so a zero dhm gives infinity rather than
                // throwing.
                double readingDuration = 1.0 / mapping.dhm;
                // A one-wide window at index mapping.dhr.dfk in slices from mapping.dhn, the same
                // daemon whose slice ends the wait in WaitFirstSliceReceive.
                Aggregator dlsIntensity = new Aggregator(mapping.dhn, mapping.dhr.dfk, 1);
                Aggregator temperature = new Aggregator(mapping.dhs);
                // When mapping.dht is absent, the aggregator is keyed to DaemonType.NewOther(999)
                // with length 0, so its Avg is always empty; hasSystemTemperature is the flag to
                // test. The bench, amplitude, fan, drive-current and field channels below follow
                // the same pattern.
                bool hasSystemTemperature = mapping.dht != null;
                Aggregator systemTemperature = mapping.dht != null ? new Aggregator(mapping.dht.Value) : new Aggregator(DaemonType.NewOther(999), 0, 0);
                bool hasBenchTemp = mapping.dhu != null;
                Aggregator benchTemperature = mapping.dhu != null ? new Aggregator(mapping.dhu.Value) : new Aggregator(DaemonType.NewOther(999), 0, 0);
                bool hasPalsAmplitude = mapping.dhv != null;
                Aggregator palsAmplitude = mapping.dhv != null ? new Aggregator(mapping.dhv.Value) : new Aggregator(DaemonType.NewOther(999), 0, 0);
                // n2Pressure and temperature have no presence flag because mapping.dhw and
                // mapping.dhs are used directly, with no option check.
                Aggregator n2Pressure = new Aggregator(mapping.dhw);
                // One flag covers three aggregators: slsIntensity, forwardMonitor and laserMonitor
                // all come from mapping.dhx through slsAggregator.
                bool hasSls = mapping.dhx != null;
                Aggregator slsIntensity = slsAggregator(mapping, SlsIntensityMapping.Instance);
                Aggregator forwardMonitor = slsAggregator(mapping, ForwardMonitorMapping.Instance);
                Aggregator laserMonitor = slsAggregator(mapping, LaserMonitorMapping.Instance);
                bool hasFanSpeed = mapping.dhy != null;
                Aggregator fanSpeed = mapping.dhy != null ? new Aggregator(mapping.dhy.Value) : new Aggregator(DaemonType.NewOther(999), 0, 0);
                bool hasLaserDriveCurrent = mapping.dhz != null;
                Aggregator laserDriveCurrent = mapping.dhz != null ? new Aggregator(mapping.dhz.Value) : new Aggregator(DaemonType.NewOther(999), 0, 0);
                bool hasEFieldCurrent = mapping.dia != null;
                Aggregator eFieldCurrent = mapping.dia != null ? new Aggregator(mapping.dia.Value) : new Aggregator(DaemonType.NewOther(999), 0, 0);
                bool hasEFieldVoltage = mapping.dib != null;
                Aggregator eFieldVoltage = mapping.dib != null ? new Aggregator(mapping.dib.Value) : new Aggregator(DaemonType.NewOther(999), 0, 0);
                // Cells shared by reference with every continuation. readingStartTime is set from
                // the first qualifying slice's time, and acqStart starts as false.
                FSharpRef<double> readingStartTime = new FSharpRef<double>(0.0);
                FSharpRef<bool> acqStart = new FSharpRef<bool>(false);
                // null is the unit argument; control enters the waiting state with every sum and
                // count still at zero.
                return waitFirstSlice(instConsts, mapping, recv, ctx, readingDuration, dlsIntensity, temperature, hasSystemTemperature, systemTemperature, hasBenchTemp, benchTemperature, hasPalsAmplitude, palsAmplitude, n2Pressure, hasSls, slsIntensity, forwardMonitor, laserMonitor, hasFanSpeed, fanSpeed, hasLaserDriveCurrent, laserDriveCurrent, hasEFieldCurrent, eFieldCurrent, hasEFieldVoltage, eFieldVoltage, readingStartTime, acqStart, null);
            }

            [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.ObjectType)]
            [System.Serializable]
            internal partial class Aggregator
            {
                /// <summary>
                /// Keeps a running sum, element by element, over a fixed window of one daemon's
                /// slice data, and divides it by the number of additions. Add accepts data only
                /// from mappingDaemon and silently drops data from any other daemon.
                /// </summary>
                internal DaemonType mappingDaemon;
                /// <summary>
                /// The window width asked for at construction. Avg uses it to size the all-zero
                /// result before any data has arrived, even if accum later takes a narrower clamped
                /// width.
                /// </summary>
                internal int length;
                /// <summary>
                /// Offset into each incoming data array where the window starts.
                /// </summary>
                internal int index;
                /// <summary>
                /// Running sums, one per window element. They start as length zeros, and every
                /// accepted Add replaces the array with a new one.
                /// </summary>
                internal double[] accum;
                /// <summary>
                /// Number of accepted Adds since construction or since the last deferred reset; it
                /// is the divisor in Avg.
                /// </summary>
                internal int numValues;
                /// <summary>
                /// Set by Clear. The reset waits until the next Add from mappingDaemon, which then
                /// overwrites the sums instead of adding to them.
                /// </summary>
                internal bool needClear;
                internal Aggregator(DaemonType mappingDaemon, int index, int length)
                {
                    this.mappingDaemon = mappingDaemon;
                    this.index = index;
                    this.length = length;
                    this.accum = new double[length];
                    this.numValues = 0;
                    this.needClear = false;
                }
                /// <summary>
                /// A single-value mapping gives a width-1 window at its inputIndex.
                /// </summary>
                internal Aggregator(SingleValueMappingWithDaemon mapping) : this(mapping.daemon, mapping.inputIndex, 1) { }
                /// <summary>
                /// A multi-value mapping gives a window of numDoubles elements starting at
                /// startIndex.
                /// </summary>
                internal Aggregator(MultiValueMappingWithDaemon mapping) : this(mapping.daemon, mapping.startIndex, mapping.numDoubles) { }
                /// <summary>
                /// Data from any daemon other than mappingDaemon is ignored. After a Clear, the
                /// clamped window is copied in as the new sums and the count restarts at 1;
                /// otherwise each sum gains the matching data element and the count grows by one.
                /// Example with index 2 and length 2: after a clear, data [9, 9, 3, 5] gives accum
                /// [3, 5] with count 1, and then [0, 0, 1, 1] gives [4, 6] with count 2.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
                internal void Add(DaemonType daemon, double[] data)
                {
                    if (daemon.Equals(mappingDaemon, LanguagePrimitives.GenericEqualityComparer))
                    {
                        if (needClear)
                        {
                            // Clamps the window to the data. For example, index 3, length 4 and
                            // data of length 5 give first 3 and last min(6, 4) = 4, so two
                            // elements are copied and accum becomes two wide from then on.
                            int first = Math.Max(index, 0);
                            int last = Math.Min(index + length - 1, data.Length - 1);
                            double[] slice = new double[Math.Max(last - first + 1, 0)];
                            for (int i = 0; i < slice.Length; i++)
                            {
                                slice[i] = MeasurementUnits.addUnits(data[first + i]);
                            }
                            accum = slice;
                            numValues = 1;
                            needClear = false;
                        }
                        else
                        {
                            // MapIndexed walks the current accum, so the width after a clear stays
                            // in force for later adds; AddToAccum reads index from this aggregator
                            // each time it is called.
                            accum = Microsoft.FSharp.Collections.ArrayModule.MapIndexed<double, double>(new Dls.MultiDaemon.AddToAccum(this, data), accum);
                            numValues = numValues + 1;
                        }
                    }
                }
                /// <summary>
                /// Returns a new array on each read, so callers can keep or change it without
                /// affecting the sums.
                /// </summary>
                internal double[] Avg
                {
                    get
                    {
                        if (numValues > 0)
                        {
                            double[] array = accum;
                            if (array == null)
                                throw new System.ArgumentNullException("array");
                            double[] array2 = new double[array.Length];
                            for (int i = 0; i < array2.Length; i = i + 1)
                            {
                                // numValues is positive on this path; accum [4, 6] with a count of
                                // 2 gives [2, 3].
                                array2[i] = array[i] / numValues;
                            }
                            return array2;
                        }
                        // The count is 0 only before the first accepted Add, because a deferred
                        // reset sets it straight to 1. Here the result is length zeros, so a
                        // zero-length aggregator yields an empty array.
                        return Microsoft.FSharp.Collections.ArrayModule.ZeroCreate<double>(length);
                    }
                }
                /// <summary>
                /// Only raises the flag. Avg keeps returning the previous average until
                /// mappingDaemon's next data arrives and replaces the sums.
                /// </summary>
                internal void Clear()
                {
                    needClear = true;
                }
            }

            /// <summary>
            /// Step function for MapIndexed in Aggregator.Add: accum element i becomes itself plus
            /// data[index + i], passed through MeasurementUnits.addUnits. It holds the aggregator
            /// itself rather than a copy of its index.
            /// </summary>
            [Serializable]
            internal sealed class AddToAccum : OptimizedClosures.FSharpFunc<int, double, double>
            {
                public Aggregator @_;

                public double[] data;

                [DebuggerNonUserCode]
                internal AddToAccum(Aggregator @_, double[] data) : base()
                {
                    this.@_ = @_;
                    this.data = data;
                }

                public override double Invoke(int i, double v)
                {
                    // For accum of width w, this reads data[index] through data[index + w - 1].
                    return v + MeasurementUnits.addUnits(data[@_.index + i]);
                }
            }

            /// <summary>
            /// Selector handed to slsAggregator that returns the slsIntensity mapping from the aia
            /// value; ForwardMonitorMapping and LaserMonitorMapping below differ only in the field
            /// they return.
            /// </summary>
            [Serializable]
            internal sealed class SlsIntensityMapping : FSharpFunc<aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon>, SingleValueMappingWithDaemon>
            {
                [DebuggerNonUserCode]
                internal SlsIntensityMapping() : base() { }

                public override SingleValueMappingWithDaemon Invoke(aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon> slsInfo)
                {
                    return slsInfo.slsIntensity;
                }

                /// <summary>
                /// Single shared instance; it holds no state, so run reuses it for every actor.
                /// </summary>
                internal static readonly SlsIntensityMapping Instance = new Dls.MultiDaemon.SlsIntensityMapping();
            }

            /// <summary>
            /// Picks the forwardMonitor mapping for slsAggregator.
            /// </summary>
            [Serializable]
            internal sealed class ForwardMonitorMapping : FSharpFunc<aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon>, SingleValueMappingWithDaemon>
            {
                [DebuggerNonUserCode]
                internal ForwardMonitorMapping() : base() { }

                public override SingleValueMappingWithDaemon Invoke(aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon> slsInfo)
                {
                    return slsInfo.forwardMonitor;
                }

                internal static readonly ForwardMonitorMapping Instance = new Dls.MultiDaemon.ForwardMonitorMapping();
            }

            /// <summary>
            /// Picks the laserMonitor mapping for slsAggregator.
            /// </summary>
            [Serializable]
            internal sealed class LaserMonitorMapping : FSharpFunc<aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon>, SingleValueMappingWithDaemon>
            {
                [DebuggerNonUserCode]
                internal LaserMonitorMapping() : base() { }

                public override SingleValueMappingWithDaemon Invoke(aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon> slsInfo)
                {
                    return slsInfo.laserMonitor;
                }

                internal static readonly LaserMonitorMapping Instance = new Dls.MultiDaemon.LaserMonitorMapping();
            }

            /// <summary>
            /// Deferred re-entry into handleSlices: it holds the full multi-daemon state, and
            /// invoking it with unit starts the next receive on the same aggregators and cells.
            /// </summary>
            [Serializable]
            internal sealed class HandleSlicesDelay : FSharpFunc<Unit, Effect<DataMsg>>
            {
                public InstConsts instConsts;

                public DlsSliceMapping mapping;

                public IActorRef<Reading> recv;

                public Actor<DataMsg> ctx;

                public double readingDuration;

                public Aggregator dlsIntensity;

                public Aggregator temperature;

                public bool hasSystemTemperature;

                public Aggregator systemTemperature;

                public bool hasBenchTemp;

                public Aggregator benchTemperature;

                public bool hasPalsAmplitude;

                public Aggregator palsAmplitude;

                public Aggregator n2Pressure;

                public bool hasSls;

                public Aggregator slsIntensity;

                public Aggregator forwardMonitor;

                public Aggregator laserMonitor;

                public bool hasFanSpeed;

                public Aggregator fanSpeed;

                public bool hasLaserDriveCurrent;

                public Aggregator laserDriveCurrent;

                public bool hasEFieldCurrent;

                public Aggregator eFieldCurrent;

                public bool hasEFieldVoltage;

                public Aggregator eFieldVoltage;

                /// <summary>
                /// Copies of the cell references, not of their contents, so a write through any
                /// continuation is seen by all of them.
                /// </summary>
                public FSharpRef<double> readingStartTime;

                public FSharpRef<bool> acqStart;

                [DebuggerNonUserCode]
                internal HandleSlicesDelay(InstConsts instConsts, DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx, double readingDuration, Aggregator dlsIntensity, Aggregator temperature, bool hasSystemTemperature, Aggregator systemTemperature, bool hasBenchTemp, Aggregator benchTemperature, bool hasPalsAmplitude, Aggregator palsAmplitude, Aggregator n2Pressure, bool hasSls, Aggregator slsIntensity, Aggregator forwardMonitor, Aggregator laserMonitor, bool hasFanSpeed, Aggregator fanSpeed, bool hasLaserDriveCurrent, Aggregator laserDriveCurrent, bool hasEFieldCurrent, Aggregator eFieldCurrent, bool hasEFieldVoltage, Aggregator eFieldVoltage, FSharpRef<double> readingStartTime, FSharpRef<bool> acqStart)
                    : base()
                {
                    this.instConsts = instConsts;
                    this.mapping = mapping;
                    this.recv = recv;
                    this.ctx = ctx;
                    this.readingDuration = readingDuration;
                    this.dlsIntensity = dlsIntensity;
                    this.temperature = temperature;
                    this.hasSystemTemperature = hasSystemTemperature;
                    this.systemTemperature = systemTemperature;
                    this.hasBenchTemp = hasBenchTemp;
                    this.benchTemperature = benchTemperature;
                    this.hasPalsAmplitude = hasPalsAmplitude;
                    this.palsAmplitude = palsAmplitude;
                    this.n2Pressure = n2Pressure;
                    this.hasSls = hasSls;
                    this.slsIntensity = slsIntensity;
                    this.forwardMonitor = forwardMonitor;
                    this.laserMonitor = laserMonitor;
                    this.hasFanSpeed = hasFanSpeed;
                    this.fanSpeed = fanSpeed;
                    this.hasLaserDriveCurrent = hasLaserDriveCurrent;
                    this.laserDriveCurrent = laserDriveCurrent;
                    this.hasEFieldCurrent = hasEFieldCurrent;
                    this.eFieldCurrent = eFieldCurrent;
                    this.hasEFieldVoltage = hasEFieldVoltage;
                    this.eFieldVoltage = eFieldVoltage;
                    this.readingStartTime = readingStartTime;
                    this.acqStart = acqStart;
                }

                /// <summary>
                /// Each invocation builds a new receive step, but with the same shared state.
                /// </summary>
                public override Effect<DataMsg> Invoke(Unit unitVar)
                {
                    return MultiDaemon.handleSlices(instConsts, mapping, recv, ctx, readingDuration, dlsIntensity, temperature, hasSystemTemperature, systemTemperature, hasBenchTemp, benchTemperature, hasPalsAmplitude, palsAmplitude, n2Pressure, hasSls, slsIntensity, forwardMonitor, laserMonitor, hasFanSpeed, fanSpeed, hasLaserDriveCurrent, laserDriveCurrent, hasEFieldCurrent, eFieldCurrent, hasEFieldVoltage, eFieldVoltage, readingStartTime, acqStart, null);
                }
            }

            [Serializable]
            internal sealed partial class HandleSlicesReceive : FSharpFunc<DataMsg, Effect<DataMsg>>
            {
                /// <summary>
                /// Continuation bound to each receive in handleSlices. It holds every aggregator,
                /// flag and cell from run, so handling a message has the whole reading state at
                /// hand.
                /// </summary>
                public InstConsts instConsts;
                public DlsSliceMapping mapping;
                public IActorRef<Reading> recv;
                public Actor<DataMsg> ctx;
                public double readingDuration;
                public Aggregator dlsIntensity;
                public Aggregator temperature;
                public bool hasSystemTemperature;
                public Aggregator systemTemperature;
                public bool hasBenchTemp;
                public Aggregator benchTemperature;
                public bool hasPalsAmplitude;
                public Aggregator palsAmplitude;
                public Aggregator n2Pressure;
                public bool hasSls;
                public Aggregator slsIntensity;
                public Aggregator forwardMonitor;
                public Aggregator laserMonitor;
                public bool hasFanSpeed;
                public Aggregator fanSpeed;
                public bool hasLaserDriveCurrent;
                public Aggregator laserDriveCurrent;
                public bool hasEFieldCurrent;
                public Aggregator eFieldCurrent;
                public bool hasEFieldVoltage;
                public Aggregator eFieldVoltage;
                public FSharpRef<double> readingStartTime;
                public FSharpRef<bool> acqStart;
                [System.Diagnostics.DebuggerNonUserCode]
                internal HandleSlicesReceive(InstConsts instConsts, DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx, double readingDuration, Aggregator dlsIntensity, Aggregator temperature, bool hasSystemTemperature, Aggregator systemTemperature, bool hasBenchTemp, Aggregator benchTemperature, bool hasPalsAmplitude, Aggregator palsAmplitude, Aggregator n2Pressure, bool hasSls, Aggregator slsIntensity, Aggregator forwardMonitor, Aggregator laserMonitor, bool hasFanSpeed, Aggregator fanSpeed, bool hasLaserDriveCurrent, Aggregator laserDriveCurrent, bool hasEFieldCurrent, Aggregator eFieldCurrent, bool hasEFieldVoltage, Aggregator eFieldVoltage, FSharpRef<double> readingStartTime, FSharpRef<bool> acqStart)
                    : base()
                {
                    this.instConsts = instConsts;
                    this.mapping = mapping;
                    this.recv = recv;
                    this.ctx = ctx;
                    this.readingDuration = readingDuration;
                    this.dlsIntensity = dlsIntensity;
                    this.temperature = temperature;
                    this.hasSystemTemperature = hasSystemTemperature;
                    this.systemTemperature = systemTemperature;
                    this.hasBenchTemp = hasBenchTemp;
                    this.benchTemperature = benchTemperature;
                    this.hasPalsAmplitude = hasPalsAmplitude;
                    this.palsAmplitude = palsAmplitude;
                    this.n2Pressure = n2Pressure;
                    this.hasSls = hasSls;
                    this.slsIntensity = slsIntensity;
                    this.forwardMonitor = forwardMonitor;
                    this.laserMonitor = laserMonitor;
                    this.hasFanSpeed = hasFanSpeed;
                    this.fanSpeed = fanSpeed;
                    this.hasLaserDriveCurrent = hasLaserDriveCurrent;
                    this.laserDriveCurrent = laserDriveCurrent;
                    this.hasEFieldCurrent = hasEFieldCurrent;
                    this.eFieldCurrent = eFieldCurrent;
                    this.hasEFieldVoltage = hasEFieldVoltage;
                    this.eFieldVoltage = eFieldVoltage;
                    this.readingStartTime = readingStartTime;
                    this.acqStart = acqStart;
                }
            }
            /// <summary>
            /// Continuation for the waiting state: it accepts the first slice from mapping.dhn
            /// whose payload is union case 0, and lets every other message pass without effect.
            /// </summary>
            [Serializable]
            internal sealed class WaitFirstSliceReceive : FSharpFunc<DataMsg, Effect<DataMsg>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public InstConsts instConsts;
                public DlsSliceMapping mapping;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public IActorRef<Reading> recv;
                public Actor<DataMsg> ctx;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public double readingDuration;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator dlsIntensity;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator temperature;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasSystemTemperature;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator systemTemperature;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasBenchTemp;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator benchTemperature;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasPalsAmplitude;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator palsAmplitude;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator n2Pressure;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasSls;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator slsIntensity;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator forwardMonitor;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator laserMonitor;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasFanSpeed;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator fanSpeed;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasLaserDriveCurrent;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator laserDriveCurrent;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasEFieldCurrent;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator eFieldCurrent;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool hasEFieldVoltage;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Aggregator eFieldVoltage;
                public FSharpRef<double> readingStartTime;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpRef<bool> acqStart;
                [DebuggerNonUserCode]
                internal WaitFirstSliceReceive(InstConsts instConsts, DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx, double readingDuration, Aggregator dlsIntensity, Aggregator temperature, bool hasSystemTemperature, Aggregator systemTemperature, bool hasBenchTemp, Aggregator benchTemperature, bool hasPalsAmplitude, Aggregator palsAmplitude, Aggregator n2Pressure, bool hasSls, Aggregator slsIntensity, Aggregator forwardMonitor, Aggregator laserMonitor, bool hasFanSpeed, Aggregator fanSpeed, bool hasLaserDriveCurrent, Aggregator laserDriveCurrent, bool hasEFieldCurrent, Aggregator eFieldCurrent, bool hasEFieldVoltage, Aggregator eFieldVoltage, FSharpRef<double> readingStartTime, FSharpRef<bool> acqStart)
                    : base()
                {
                    this.instConsts = instConsts;
                    this.mapping = mapping;
                    this.recv = recv;
                    this.ctx = ctx;
                    this.readingDuration = readingDuration;
                    this.dlsIntensity = dlsIntensity;
                    this.temperature = temperature;
                    this.hasSystemTemperature = hasSystemTemperature;
                    this.systemTemperature = systemTemperature;
                    this.hasBenchTemp = hasBenchTemp;
                    this.benchTemperature = benchTemperature;
                    this.hasPalsAmplitude = hasPalsAmplitude;
                    this.palsAmplitude = palsAmplitude;
                    this.n2Pressure = n2Pressure;
                    this.hasSls = hasSls;
                    this.slsIntensity = slsIntensity;
                    this.forwardMonitor = forwardMonitor;
                    this.laserMonitor = laserMonitor;
                    this.hasFanSpeed = hasFanSpeed;
                    this.fanSpeed = fanSpeed;
                    this.hasLaserDriveCurrent = hasLaserDriveCurrent;
                    this.laserDriveCurrent = laserDriveCurrent;
                    this.hasEFieldCurrent = hasEFieldCurrent;
                    this.eFieldCurrent = eFieldCurrent;
                    this.hasEFieldVoltage = hasEFieldVoltage;
                    this.eFieldVoltage = eFieldVoltage;
                    this.readingStartTime = readingStartTime;
                    this.acqStart = acqStart;
                }

                /// <summary>
                /// A slice that qualifies moves the actor into handleSlices with the untouched
                /// aggregators. Anything else returns Ignore, and no aggregator is touched.
                /// </summary>
                public override Effect<DataMsg> Invoke(DataMsg msg)
                {
                    // Both tests are needed: a case-0 payload from another daemon, or another
                    // payload case from mapping.dhn, does not start the reading.
                    if (msg.slice.slicePayload.Tag == 0 && msg.daemon.Equals(mapping.dhn, LanguagePrimitives.GenericEqualityComparer))
                    {
                        Akka.Event.LoggingExtensions.Log(ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, @"Got first slice, going to handleSlices");
                        // Written before the switch so that handleSlices and its continuations
                        // read the start time through the shared cell.
                        readingStartTime.contents = msg.slice.sliceTime;
                        return Dls.MultiDaemon.handleSlices(instConsts, mapping, recv, ctx, readingDuration, dlsIntensity, temperature, hasSystemTemperature, systemTemperature, hasBenchTemp, benchTemperature, hasPalsAmplitude, palsAmplitude, n2Pressure, hasSls, slsIntensity, forwardMonitor, laserMonitor, hasFanSpeed, fanSpeed, hasLaserDriveCurrent, laserDriveCurrent, hasEFieldCurrent, eFieldCurrent, hasEFieldVoltage, eFieldVoltage, readingStartTime, acqStart, null);
                    }
                    return ActorEffect<DataMsg>.Ignore;
                }
            }
            /// <summary>
            /// Maps a lookup Result to its error value: Error d becomes Some d and Ok becomes None.
            /// Paired with ChooseSubscription, every Result is kept by exactly one of the two.
            /// </summary>
            [Serializable]
            internal sealed class ChooseMissingDaemon : FSharpFunc<FSharpResult<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>, DaemonType>, FSharpOption<DaemonType>>
            {
                [DebuggerNonUserCode]
                internal ChooseMissingDaemon() : base() { }
                public override FSharpOption<DaemonType> Invoke(FSharpResult<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>, DaemonType> result)
                {
                    // Tag 0 is Ok and any other tag is Error, so ErrorValue is read only on the
                    // error case.
                    if (result.Tag != 0)
                    {
                        DaemonType daemonType = result.ErrorValue;
                        return FSharpOption<DaemonType>.Some(daemonType);
                    }
                    return null;
                }

                internal static readonly ChooseMissingDaemon Instance = new Dls.MultiDaemon.ChooseMissingDaemon();
            }
            /// <summary>
            /// Actor body for the multi-daemon path. Each time it is invoked with a context it
            /// calls run, which allocates fresh aggregators and cells for that actor.
            /// </summary>
            [Serializable]
            internal sealed class MultiDaemonProps : FSharpFunc<Actor<DataMsg>, Effect<DataMsg>>
            {
                public InstConsts instConsts;
                public DlsSliceMapping mapping;
                public IActorRef<Reading> recv;
                [DebuggerNonUserCode]
                internal MultiDaemonProps(InstConsts instConsts, DlsSliceMapping mapping, IActorRef<Reading> recv)
                    : base()
                {
                    this.instConsts = instConsts;
                    this.mapping = mapping;
                    this.recv = recv;
                }

                public override Effect<DataMsg> Invoke(Actor<DataMsg> ctx)
                {
                    return MultiDaemon.run(instConsts, mapping, recv, ctx);
                }
            }

            /// <summary>
            /// Maps a lookup Result to its Ok value: Ok r becomes Some r and Error becomes None; it
            /// is the counterpart of ChooseMissingDaemon.
            /// </summary>
            [Serializable]
            internal sealed class ChooseSubscription : FSharpFunc<FSharpResult<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>, DaemonType>, FSharpOption<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>>
            {
                [DebuggerNonUserCode]
                internal ChooseSubscription() : base() { }
                public override FSharpOption<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>> Invoke(FSharpResult<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>, DaemonType> result)
                {
                    if (result.Tag == 0)
                    {
                        IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>> actorRef = result.ResultValue;
                        return FSharpOption<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>.Some(actorRef);
                    }
                    return null;
                }

                internal static readonly ChooseSubscription Instance = new Dls.MultiDaemon.ChooseSubscription();
            }
        }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        internal static partial class SingleDaemon
        {
            /// <summary>
            /// One receive step of the single-daemon actor: it waits for the next DataMsg and hands
            /// it to SingleDaemonReceive with the same constants, mapping, receiver and context. No
            /// aggregators or cells are involved on this path.
            /// </summary>
            internal static Effect<DataMsg> loop(InstConsts instConsts, DlsSingleDaemonMapping.DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx, Unit unitVar0)
            {
                return Akkling.ComputationExpressions.actor.Bind<DataMsg>(ctx.Receive(), new Dls.SingleDaemon.SingleDaemonReceive(instConsts, mapping, recv, ctx));
            }

            [Serializable]
            internal sealed partial class SingleDaemonReceive : FSharpFunc<DataMsg, Effect<DataMsg>>
            {
                /// <summary>
                /// Continuation for each single-daemon receive, carrying only the constants, the
                /// slice mapping, the reading receiver and the actor context.
                /// </summary>
                public InstConsts instConsts;
                public DlsSingleDaemonMapping.DlsSliceMapping mapping;
                public IActorRef<Reading> recv;
                public Actor<DataMsg> ctx;
                [DebuggerNonUserCode]
                internal SingleDaemonReceive(InstConsts instConsts, DlsSingleDaemonMapping.DlsSliceMapping mapping, IActorRef<Reading> recv, Actor<DataMsg> ctx) : base()
                {
                    this.instConsts = instConsts;
                    this.mapping = mapping;
                    this.recv = recv;
                    this.ctx = ctx;
                }
            }

            /// <summary>
            /// Actor body for the single-daemon path; each invocation with a context passes the
            /// stored constants, mapping and receiver to SingleDaemon.run.
            /// </summary>
            [Serializable]
            internal sealed class SingleDaemonProps : FSharpFunc<Actor<DataMsg>, Effect<DataMsg>>
            {
                public InstConsts instConsts;

                public DlsSingleDaemonMapping.DlsSliceMapping mapping;

                public IActorRef<Reading> recv;

                [DebuggerNonUserCode]
                internal SingleDaemonProps(InstConsts instConsts, DlsSingleDaemonMapping.DlsSliceMapping mapping, IActorRef<Reading> recv) : base()
                {
                    this.instConsts = instConsts;
                    this.mapping = mapping;
                    this.recv = recv;
                }

                public override Effect<DataMsg> Invoke(Actor<DataMsg> ctx)
                {
                    return SingleDaemon.run(instConsts, mapping, recv, ctx);
                }
            }
        }

        /// <summary>
        /// AutoOpen makes these helpers visible to code that opens Dls without naming Private.
        /// </summary>
        [Microsoft.FSharp.Core.AutoOpenAttribute]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        internal static class Private
        {
            /// <summary>
            /// Reads every double from acfStart to the end as raw bytes and splits each one into
            /// two 32-bit floats, which are then widened back to double. For example, a slice of 10
            /// doubles with acfStart 4 yields 6 doubles, then 12 floats and so 12 output values.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]
            {
                1,
                1
            })]
            internal static double[] decodeAcf(int acfStart, double[] sliceData)
            {
                // An acfStart equal to the array length gives an empty span and an empty result; a
                // larger or negative one throws ArgumentOutOfRangeException.
                Span<double> span = MemoryExtensions.AsSpan<double>(sliceData, acfStart);
                // Reinterprets in place with the platform's native byte order; no values are
                // converted at this step.
                Span<float> span2 = MemoryMarshal.Cast<double, float>(span);
                float[] array = span2.ToArray();
                double[] array2 = new double[array.Length];
                for (int i = 0; i < array2.Length; i = i + 1)
                {
                    // Widening float to double is exact, so each output equals the stored float.
                    array2[i] = array[i];
                }
                return array2;
            }

            /// <summary>
            /// Shortens an ACF in two bounds. The first bound is the last delay time within
            /// intTime; the second is the last point above 0.00001 inside that range. Without DLS
            /// constants the input array itself is returned, not a copy.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]
            {
                1,
                1,
                1
            })]
            internal static double[] trimAcf(InstConsts instConsts, double intTime, double[] acf)
            {
                if (instConsts.dlsConstants != null)
                {
                    DlsConstants value = instConsts.dlsConstants.Value;
                    int lastDelay;
                    {
                        // Finds the last delay time not exceeding intTime. For example, delayTimes
                        // [1e-6, 1e-5, 1e-4, 1e-3] with intTime 2e-4 gives index 2.
                        FSharpOption<int> delayIndex = Microsoft.FSharp.Collections.ArrayModule.TryFindIndexBack<double>(new Dls.Private.DelayWithinIntTime(intTime), value.delayTimes);
                        // When no delay fits within intTime, the whole delay table counts as the
                        // range. An empty delayTimes gives -1 here, so the truncation below keeps
                        // 0 points and the threshold search finds nothing.
                        lastDelay = ((delayIndex != null) ? delayIndex.Value : (value.delayTimes.Length - 1));
                    }
                    int n;
                    {
                        // Only the first lastDelay + 1 points are searched, so points past the
                        // integration-time cutoff never decide where the curve ends. Within that
                        // range the last point above the threshold marks the cut.
                        FSharpOption<int> lastAbove = Microsoft.FSharp.Collections.ArrayModule.TryFindIndexBack<double>(Dls.Private.AboveAcfThreshold.Instance, Microsoft.FSharp.Collections.ArrayModule.Truncate<double>(lastDelay + 1, acf));
                        // When no point in range is above the threshold, n becomes acf.Length - 1
                        // and the whole ACF is kept; an empty ACF gives n = -1 and an empty
                        // result.
                        n = ((lastAbove != null) ? lastAbove.Value : (acf.Length - 1));
                    }
                    // Truncate keeps at most n + 1 points and does not throw when the array is
                    // shorter. Example: acf = [0.9, 0.5, 0.00001, 0.0] with lastDelay = 3 ends at
                    // index 1 and returns [0.9, 0.5].
                    return Microsoft.FSharp.Collections.ArrayModule.Truncate<double>(n + 1, acf);
                }
                return acf;
            }
            /// <summary>
            /// Test for the delay search; the bound is inclusive, so a delay equal to intTime still
            /// counts.
            /// </summary>
            [Serializable]
            internal sealed class DelayWithinIntTime : FSharpFunc<double, bool>
            {
                public double intTime;
                [DebuggerNonUserCode]
                internal DelayWithinIntTime(double intTime) : base()
                {
                    this.intTime = intTime;
                }

                public override bool Invoke(double delayTime)
                {
                    return delayTime <= intTime;
                }
            }

            /// <summary>
            /// Test for the threshold search. The comparison is strict, so a value of exactly
            /// 0.00001 does not count, and NaN never counts.
            /// </summary>
            [Serializable]
            internal sealed class AboveAcfThreshold : FSharpFunc<double, bool>
            {
                [DebuggerNonUserCode]
                internal AboveAcfThreshold() : base() { }

                public override bool Invoke(double value)
                {
                    return value > 0.00001;
                }

                internal static readonly AboveAcfThreshold Instance = new Dls.Private.AboveAcfThreshold();
            }
            /// <summary>
            /// Copies the elements from start to start + length - 1 that lie inside sliceData,
            /// passing each one through MeasurementUnits.addUnits. For example, start -2 with
            /// length 5 and 10 elements gives first 0 and last 2, so elements 0 to 2 are returned.
            /// A start past the end, or a length of 0, gives an empty array.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]
            {
                1,
                1,
                1
            })]
            internal static double[] getSliceElementData(int start, int length, double[] sliceData)
            {
                int first = Math.Max(start, 0);
                int last = Math.Min(start + length - 1, sliceData.Length - 1);
                // Math.Max keeps the size at zero when the clamped range is empty, for instance
                // start 12 on a 10-element slice gives last 9 and first 12.
                double[] slice = new double[Math.Max(last - first + 1, 0)];
                for (int i = 0; i < slice.Length; i = i + 1)
                {
                    slice[i] = MeasurementUnits.addUnits(sliceData[first + i]);
                }
                return slice;
            }
        }
    }
}
