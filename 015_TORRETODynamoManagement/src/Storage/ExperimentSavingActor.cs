/*
 * Defines the message and record types for an event-sourced actor that supports snapshots, and
 * starts that actor. startActor first passes the props to ActorImpl.Create. On success it names
 * the actor from the supplied id or a random number, wraps the created ActorImpl in an
 * InitialActionFunc, spawns it under the given parent through WAkka's snapshot-aware spawn, and
 * returns Ok with the new ref. On failure it logs the error and returns Error carrying that same
 * string. MeasurementData pairs a measurement with an optional image byte array and compares field
 * by field. ExperimentSavingActorRequestMsg is a three-case union (SaveMeasurement, AllDone, Stop)
 * that compares by case tag first and by payload second.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using NLog;
using WAkka.Common;
using static WAkka.EventSourced;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Measurement = TORRETO.DynamoCore.Common.Measurements.Measurement;
using Logger = NLog.Logger;

namespace TORRETO.Dynamo.Management.Storage; 

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ExperimentSavingActor
{
    /// <summary>
    /// The single logger for the whole class, created once when the class is initialized and read
    /// through the logger property below.
    /// </summary>
    private static readonly Logger loggerInstance = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Read-only access to the shared logger; startActor uses it on its failure path.
    /// </summary>
    internal static Logger logger
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        get
        {
            return loggerInstance;
        }
    }

    /// <summary>
    /// The type parameter a is the message type of the returned ref. Nothing is spawned unless
    /// ActorImpl.Create succeeds, so an Error result means no actor exists.
    /// </summary>
    public static FSharpResult<IActorRef<a>, string> startActor<a>(ExperimentSavingActorProps ps)
    {
        // Create runs before any naming or spawning. Its error string is passed back to the caller
        // unchanged.
        var createResult = ActorImpl.Create(ps);
        if (createResult.IsOk)
        {
            ExperimentSavingActor.ActorImpl actor = createResult.ResultValue;
            // A supplied id is used as is. Without one, a random non-negative int below
            // Int32.MaxValue is drawn. For example, id 7 gives the name
            // "experiment-saving-actor-7".
            int id = ps.id switch {var v when v is not null => v.Value, _ => new Random().Next(Int32.MaxValue)};
            string actorName = $"experiment-saving-actor-{id}";
            // The parent serves as the factory the new actor is created under.
            Akka.Actor.IActorRefFactory f = (ps.parent);
            // Only the actor name is set here; the first constructor argument is left null.
            EventSourcedProps inputProps = new EventSourcedProps(null, Props.Named(actorName));
            // The initial action receives the latest snapshot state as an option, which is None
            // when there is none, and returns the actor's first action. InitialActionFunc closes
            // over the ActorImpl created above, so that instance drives the spawned actor.
            FSharpFunc
                <
                    FSharpOption<ExperimentSavingActor.Private.SnapshotState>,
                    CommonActions.ActionBase
                    <
                        Unit,
                        EventSourcedExtra<SnapshotExtra<ExperimentSavingActor.Private.SnapshotState>>
                    >
                > handlerFunction = new InitialActionFunc(actor);
            // The spawned actor persists snapshots of type SnapshotState and accepts messages of
            // type a.
            IActorRef<a> newActor = WAkka.Spawn.WithSnapshots<ExperimentSavingActor.Private.SnapshotState, a>(f, inputProps, handlerFunction);
            return FSharpResult<IActorRef<a>, System.String>.NewOk(newActor);
        }
        else
        {
            // The error from Create is both logged and returned, so callers see the same text that
            // was logged.
            string errorString = createResult.ErrorValue;
            logger.Error(String.Format("Failed to create ExperimentSavingActor: {0}", 
                errorString));
            return FSharpResult<IActorRef<a>, System.String>.NewError(errorString);
        }
    }

    /// <summary>
    /// Immutable record of a measurement plus an optional image. Equality, ordering and hashing all
    /// consider the measurement first and the image second.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MeasurementData : IEquatable<MeasurementData>, IStructuralEquatable, IComparable<MeasurementData>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Measurement _measurement;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<byte[]> _image;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Measurement measurement
        {
            get
            {
                return _measurement;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<byte[]> image
        {
            get
            {
                return _image;
            }
        }
        public MeasurementData(Measurement measurement, FSharpOption<byte[]> image)
        {
            _measurement = measurement;
            _image = image;
        }

        /// <summary>
        /// Uses F#'s %+A structured formatting, which prints both fields, including the image bytes
        /// when present.
        /// </summary>
        public override string ToString()
        {
            return PrintFormatToString(
                new PrintfFormat<FSharpFunc<MeasurementData, string>, Unit, string, string, MeasurementData>(
                    "%+A")).Invoke(this);
        }

        /// <summary>
        /// The measurement decides the order, and the image only breaks ties. With equal
        /// measurements, an image of None sorts before Some. A null instance sorts before any
        /// non-null one, and two nulls compare equal.
        /// </summary>
        public int CompareTo(MeasurementData obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int num =
                        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            LanguagePrimitives.GenericComparer, _measurement,
                            obj._measurement);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    return LanguagePrimitives.HashCompare
                        .GenericComparisonWithComparerIntrinsic<
                            FSharpOption<byte[]>>(
                            LanguagePrimitives.GenericComparer, _image, obj._image);
                }

                return 1;
            }

            if (obj is not null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The cast throws for objects that are not MeasurementData. A null argument passes the
        /// cast and is handled by the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((MeasurementData)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, but both field comparisons use the caller's
        /// comparer in place of the generic one.
        /// </summary>
        public int CompareTo(object obj,
            IComparer comp)
        {
            MeasurementData obj2 = (MeasurementData)obj;
            if (this is not null)
            {
                if ((MeasurementData)obj is not null)
                {
                    int num =
                        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            comp, _measurement, obj2._measurement);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    return LanguagePrimitives.HashCompare
                        .GenericComparisonWithComparerIntrinsic<FSharpOption<byte[]>>(comp,
                            _image, obj2._image);
                }

                return 1;
            }

            if ((MeasurementData)obj is not null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The hash starts from 0 and folds in the image hash, then the measurement hash. Each step
        /// adds the field hash to a shifted mix of the running value plus a fixed constant, so
        /// field order matters. In the first step num is 0, so the result is the constant plus the
        /// image hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                int num = 0;
                num =
                    -1640531527 +
                    (LanguagePrimitives.HashCompare
                         .GenericHashWithComparerIntrinsic<
                             FSharpOption<byte[]>>(comp, _image) +
                     ((num <<
                       6) +
                      (num >>
                       2)));
                num =
                    -1640531527 +
                    (_measurement.GetHashCode(comp) +
                     ((num << 6) +
                      (num >>
                       2)));
                return num;
            }

            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so the hash agrees with Equals for equal records.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(
                LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or for objects of another type. The image is compared only when
        /// the measurements are equal under the given comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is MeasurementData measurementData)
                {
                    if (_measurement.Equals((object)measurementData._measurement, comp))
                    {
                        return LanguagePrimitives.HashCompare
                            .GenericEqualityWithComparerIntrinsic<
                                FSharpOption<byte[]>>(comp, _image,
                                measurementData._image);
                    }

                    return false;
                }

                return false;
            }

            return obj is null;
        }

        /// <summary>
        /// The typed overload compares the image with F#'s equivalence-relation equality, so byte
        /// arrays with the same contents are equal.
        /// </summary>
        public bool Equals(MeasurementData obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    if (_measurement.Equals(obj._measurement))
                    {
                        return LanguagePrimitives.HashCompare
                            .GenericEqualityERIntrinsic<
                                FSharpOption<byte[]>>(_image, obj._image);
                    }

                    return false;
                }

                return false;
            }

            return obj is null;
        }

        /// <summary>
        /// Any non-MeasurementData argument, including null, yields false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is MeasurementData obj2)
            {
                return Equals(obj2);
            }

            return false;
        }
    }
    
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class ExperimentSavingActorRequestMsg :
        IEquatable<ExperimentSavingActorRequestMsg>, IStructuralEquatable, IComparable<ExperimentSavingActorRequestMsg>, IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// True only for instances of the SaveMeasurement case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSaveMeasurement
        {
            [DebuggerNonUserCode]
            get
            {
                return this is SaveMeasurement;
            }
        }

        /// <summary>
        /// Returns one shared instance, so every AllDone value is the same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExperimentSavingActorRequestMsg AllDone
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_AllDone;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAllDone
        {
            [DebuggerNonUserCode]
            get
            {
                return this is _AllDone;
            }
        }

        /// <summary>
        /// Also a shared singleton, so Stop carries no data and all uses refer to one object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExperimentSavingActorRequestMsg Stop
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_Stop;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStop
        {
            [DebuggerNonUserCode]
            get
            {
                return this is _Stop;
            }
        }

        /// <summary>
        /// 0 for SaveMeasurement, 1 for AllDone and 2 for Stop. The comparison and hashing code
        /// below recompute the same numbers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                if (this is _Stop)
                {
                    return 2;
                }

                if (this is _AllDone)
                {
                    return 1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Both payloadless cases are built once when the type is initialized.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExperimentSavingActorRequestMsg _unique_AllDone = new _AllDone();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExperimentSavingActorRequestMsg _unique_Stop = new _Stop();
        /// <summary>
        /// Backs the DebuggerDisplay attribute, giving a short F# formatted view in the debugger.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return PrintFormatToString(
                new PrintfFormat<FSharpFunc<ExperimentSavingActorRequestMsg, string>, Unit, string, string, string>(
                    "%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// The constructor is internal, so only the nested case classes derive from this type.
        /// </summary>
        [DebuggerNonUserCode]
        internal ExperimentSavingActorRequestMsg()
        {
        }
        /// <summary>
        /// Outside callers build a SaveMeasurement here, because that class's constructor is
        /// internal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ExperimentSavingActorRequestMsg NewSaveMeasurement(MeasurementData item)
        {
            return new SaveMeasurement(item);
        }

        /// <summary>
        /// Uses %+A formatting, which shows the case name and, for SaveMeasurement, the full
        /// MeasurementData.
        /// </summary>
        public override string ToString()
        {
            return PrintFormatToString(
                new PrintfFormat<FSharpFunc<ExperimentSavingActorRequestMsg, string>, Unit, string, string, ExperimentSavingActorRequestMsg>(
                    "%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag first, giving SaveMeasurement before AllDone before Stop. Stop against
        /// SaveMeasurement returns 2 - 0 = 2. With equal tags, two SaveMeasurements compare by
        /// their data, and AllDone or Stop pairs compare equal.
        /// </summary>
        public int CompareTo(ExperimentSavingActorRequestMsg obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int num = this is _Stop
                        ? 2
                        : this is _AllDone
                            ? 1
                            : 0;
                    int num2 = obj is _Stop
                        ? 2
                        : obj is _AllDone
                            ? 1
                            : 0;
                    if (num == num2)
                    {
                        if (this is SaveMeasurement saveMeasurement)
                        {
                            // The cast succeeds because equal tags with this being SaveMeasurement
                            // mean obj is SaveMeasurement too.
                            SaveMeasurement saveMeasurement2 = (SaveMeasurement)obj;
                            return LanguagePrimitives.GenericComparer.Compare(
                                saveMeasurement.item, saveMeasurement2.item);
                        }

                        return 0;
                    }

                    return num - num2;
                }

                return 1;
            }

            if (obj is not null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Casts and delegates to the typed overload. Arguments of other types throw on the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ExperimentSavingActorRequestMsg)obj);
        }

        /// <summary>
        /// Same tag-then-payload order, but passes the caller's comparer into
        /// MeasurementData.CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ExperimentSavingActorRequestMsg obj2 = (ExperimentSavingActorRequestMsg)obj;
            if (this is not null)
            {
                if ((ExperimentSavingActorRequestMsg)obj is not null)
                {
                    int num = this is _Stop
                        ? 2
                        : this is _AllDone
                            ? 1
                            : 0;
                    int num2 = obj2 is _Stop
                        ? 2
                        : obj2 is _AllDone
                            ? 1
                            : 0;
                    if (num == num2)
                    {
                        if (this is SaveMeasurement saveMeasurement)
                        {
                            SaveMeasurement saveMeasurement2 = (SaveMeasurement)obj2;
                            return saveMeasurement.item.CompareTo(saveMeasurement2.item, comp);
                        }

                        return 0;
                    }

                    return num - num2;
                }

                return 1;
            }

            if ((ExperimentSavingActorRequestMsg)obj is not null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// A SaveMeasurement mixes its item's hash with the constant, starting from 0. The
        /// payloadless cases hash to their tags, giving 1 for AllDone and 2 for Stop.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                int num = 0;
                if (this is SaveMeasurement saveMeasurement)
                {
                    num = 0;
                    num = -1640531527 +
                          (saveMeasurement.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }

                return this is _Stop
                    ? 2
                    : this is _AllDone
                        ? 1
                        : 0;
            }

            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer so the hash matches Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(
                LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values are equal only when the tags match and, for SaveMeasurement, when the items are
        /// equal under the given comparer. Null and non-message objects give false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is ExperimentSavingActorRequestMsg experimentSavingActorRequestMsg)
                {
                    int num = this is _Stop
                        ? 2
                        : this is _AllDone
                            ? 1
                            : 0;
                    int num2 = experimentSavingActorRequestMsg is _Stop
                        ? 2
                        : experimentSavingActorRequestMsg is _AllDone
                            ? 1
                            : 0;
                    if (num == num2)
                    {
                        if (this is SaveMeasurement saveMeasurement)
                        {
                            SaveMeasurement saveMeasurement2 =
                                (SaveMeasurement)experimentSavingActorRequestMsg;
                            return saveMeasurement.item.Equals(saveMeasurement2.item, comp);
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return obj is null;
        }

        /// <summary>
        /// Uses the same tag check as the comparer overload, then MeasurementData's typed Equals
        /// for the payload.
        /// </summary>
        public bool Equals(ExperimentSavingActorRequestMsg obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int num = this is _Stop
                        ? 2
                        : this is _AllDone
                            ? 1
                            : 0;
                    int num2 = obj is _Stop
                        ? 2
                        : obj is _AllDone
                            ? 1
                            : 0;
                    if (num == num2)
                    {
                        if (this is SaveMeasurement saveMeasurement)
                        {
                            SaveMeasurement saveMeasurement2 = (SaveMeasurement)obj;
                            return saveMeasurement.item.Equals(saveMeasurement2.item);
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return obj is null;
        }

        /// <summary>
        /// Any argument that is not a request message, including null, gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ExperimentSavingActorRequestMsg obj2)
            {
                return Equals(obj2);
            }

            return false;
        }

        /// <summary>
        /// Case carrying one MeasurementData. Item exposes the stored value for readers outside the
        /// assembly.
        /// </summary>
        [DebuggerTypeProxy(typeof(SaveMeasurement_DebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        public class SaveMeasurement : ExperimentSavingActorRequestMsg
        {
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public MeasurementData Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly MeasurementData item;
            [DebuggerNonUserCode]
            internal SaveMeasurement(MeasurementData item)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Case with no data. Its only instance is the _unique_AllDone singleton, reached through
        /// AllDone.
        /// </summary>
        [DebuggerTypeProxy(typeof(AllDoneDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        internal class _AllDone : ExperimentSavingActorRequestMsg
        {
            [DebuggerNonUserCode]
            internal _AllDone()
            {
            }
        }

        /// <summary>
        /// Case with no data. Its only instance is the _unique_Stop singleton, reached through
        /// Stop.
        /// </summary>
        [DebuggerTypeProxy(typeof(StopDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        internal class _Stop : ExperimentSavingActorRequestMsg
        {
            [DebuggerNonUserCode]
            internal _Stop()
            {
            }
        }

        /// <summary>
        /// Debugger view for SaveMeasurement that shows only Item.
        /// </summary>
        [SpecialName]
        internal class SaveMeasurement_DebugTypeProxy
        {
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public MeasurementData Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ExperimentSavingActorRequestMsg.SaveMeasurement _obj;

            [DebuggerNonUserCode]
            public SaveMeasurement_DebugTypeProxy(ExperimentSavingActorRequestMsg.SaveMeasurement obj)
            {
                _obj = obj;
            }
        }
    }
}
