/*
 * Defines the state of a save that is under way as a two-case union, plus a snapshot record that
 * holds it. One case is an image being saved, with its measurement data, image id and raw bytes.
 * The other is a measurement being saved, with its id and data. The union's cases are told apart
 * by runtime type and ranked 0 for images and 1 for measurements, and that rank drives equality,
 * ordering and hashing before any field is looked at. The comparer-taking overloads pass a
 * caller's comparer down into nested fields, while the plain overloads fall back to F# generic
 * comparison and equality. The snapshot record keeps a flag, an optional in-progress state and a
 * list of queued measurements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.TouchPersistence.Persistence;
using static TORRETO.TouchPersistence.Persistence.Image;
using static TORRETO.TouchPersistence.Persistence.Measurement;
using static TORRETO.TouchPersistence.Persistence.ObjectId;

namespace TORRETO.Dynamo.Management.Storage
{
    /// <summary>
    /// A module defining an actor whose role is to persist a whole Dynamo experiment data to disk as it is recorded.
    /// Saving a whole experiment needs a few background operations that may take a while to complete and whose results
    /// have to be committed to disk sequentially:
    /// - create a folder where to save this experiment
    /// - take a snapshot of the experiment configuration and save it to disk
    /// - [for each measurement taken] take a snapshot of the measurement data
    /// - [for each measurement taken] for each image taken, take a snapshot of the image directly from the camera
    /// - [for each measurement taken] for each image taken, apply Dynamo's library to compute analyzed data
    /// - [for each measurement taken] for each image taken, save the image to disk
    /// - [for each measurement taken] for each image taken, save the image analysis data to disk
    /// </summary>
    public static partial class ExperimentSavingActor
    {
        /// <summary>
        /// This is the state of the experiment saving.
        /// When we are not currently in the middle of a measurment, there is no bit of state to carry over upcoming
        /// operations: each operation is self-contained.
        /// However, when an operation on the experiment is currently under way, it is convenient to keep this state
        /// around, until a convenient point to persist it occurs.
        /// </summary>
        internal static partial class Private
        {
            internal abstract partial class SavingInProgressState : IEquatable<SavingInProgressState>, IStructuralEquatable, IComparable<SavingInProgressState>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Case index used to order the cases: 1 for a measurement and 0 for anything else,
                /// which here can only be an image. The methods below recompute this test inline
                /// rather than reading this property.
                /// </summary>
                internal int Tag =>
                    this is MeasurementInProgress ? 1 : 0;

                public override string ToString()
                {
                    // Formats the value with F# structured "%+A" printing, so the text shows the
                    // case and its field values rather than the type name.
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ExperimentSavingActor.Private.SavingInProgressState, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ExperimentSavingActor.Private.SavingInProgressState, string>, Microsoft.FSharp.Core.Unit, string, string>) new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ExperimentSavingActor.Private.SavingInProgressState, string>, Microsoft.FSharp.Core.Unit, string, string, ExperimentSavingActor.Private.SavingInProgressState>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders by case first, then by the case's fields in a fixed order, using the F#
                /// default generic comparer for nested values. A null argument ranks below any
                /// instance.
                /// </summary>
                public int CompareTo(SavingInProgressState obj)
                {
                    if (((SavingInProgressState) this) == null)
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
                    else if (obj != null)
                    {
                        // Ranks the two cases so that values of different cases can be ordered
                        // without looking at their fields.
                        var objectType = this is MeasurementInProgress ? 1 : 0;
                        var objectType2 = obj is MeasurementInProgress ? 1 : 0;
                        if (objectType == objectType2)
                        {
                            if (this is ImageSavingInProgress)
                            {
                                SavingInProgressState.ImageSavingInProgress objTag = (SavingInProgressState.ImageSavingInProgress) (object) this;
                                SavingInProgressState.ImageSavingInProgress objTag2 = (SavingInProgressState.ImageSavingInProgress) (object) obj;
                                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                
                                // For images the measurement data decides first. Only when it ties
                                // are the image id and then the raw bytes consulted.
                                var i = ((MeasurementData) objTag.Item1).CompareTo((object) ((MeasurementData) objTag2.Item1), genericComparer);
                                if (i < 0)
                                {
                                    return i;
                                }
                                else if (i > 0)
                                {
                                    return i;
                                }
                                else
                                {
                                    // A negative or positive id result is returned as is. Only on
                                    // a tie (0) are the byte arrays compared, by content under F#
                                    // generic comparison rather than by reference.
                                    var num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tag<ImageIdTag>>(LanguagePrimitives.GenericComparer, objTag._id, objTag2._id);
                                    return num2 < 0 ? num2 : num2 <= 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(LanguagePrimitives.GenericComparer, objTag.Item3, objTag2.Item3) : num2;
                                }
                            }
                            else
                            {
                                SavingInProgressState.MeasurementInProgress objTag = (SavingInProgressState.MeasurementInProgress) (object) this;
                                SavingInProgressState.MeasurementInProgress objTag2 = (SavingInProgressState.MeasurementInProgress) (object) obj;
                                // Measurements are ordered by id first and only fall back to the
                                // full measurement data when the ids are equal, the reverse of the
                                // image case, where data comes before id.
                                var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tag<MeasurementIdTag>>(LanguagePrimitives.GenericComparer, objTag._id, objTag2._id);
                                return num < 0 ? num : num <= 0 ? ((MeasurementData) objTag.Item2).CompareTo((object) ((MeasurementData) objTag2.Item2), LanguagePrimitives.GenericComparer) : num;
                            }
                        }
                        else
                        {
                            // For different cases the result is the rank difference. An image
                            // compared with a measurement gives 0 - 1 = -1, so every image state
                            // sorts before every measurement state.
                            return objectType - objectType2;
                        }
                    }
                    else
                    {
                        // A non-null instance always ranks after a null argument.
                        return 1;
                    }
                }

                /// <summary>
                /// Non-generic entry point: the argument is cast and handed to the typed overload,
                /// so a null argument yields 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return this.CompareTo((SavingInProgressState) obj);
                }

                /// <summary>
                /// Same ordering as the typed overload, but the supplied comparer is used for the
                /// ids and bytes and is passed into MeasurementData.CompareTo. This lets a
                /// structural comparison started higher up keep its rules all the way down.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    // A direct cast, unlike the "as" test in Equals(object, IEqualityComparer). A
                    // null argument stays null and is handled by the checks below.
                    SavingInProgressState objAsSavingInProgressState = (SavingInProgressState) obj;
                    if (this == null)
                    {
                        if ((SavingInProgressState) obj != null)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if ((SavingInProgressState) obj != null)
                    {
                        var objectType = this is MeasurementInProgress ? 1 : 0;
                        var objectType2 = objAsSavingInProgressState is MeasurementInProgress ? 1 : 0;
                        if (objectType == objectType2)
                        {
                            if (this is ImageSavingInProgress)
                            {
                                SavingInProgressState.ImageSavingInProgress objTag = (SavingInProgressState.ImageSavingInProgress) (object) this;
                                SavingInProgressState.ImageSavingInProgress objTag2 = (SavingInProgressState.ImageSavingInProgress) (object) objAsSavingInProgressState;
                                // Measurement data again decides first for images, now under the
                                // caller's comparer.
                                var i = ((MeasurementData) objTag.Item1).CompareTo((object) ((MeasurementData) objTag2.Item1), comp);
                                if (i < 0)
                                {
                                    return i;
                                }
                                else if (i > 0)
                                {
                                    return i;
                                }
                                else
                                {
                                    // Tie-break chain under the caller's comparer: the image id
                                    // first, then the raw bytes only when the ids are equal.
                                    var num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tag<ImageIdTag>>(comp, objTag._id, objTag2._id);
                                    return num2 < 0 ? num2 : num2 <= 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comp, objTag.Item3, objTag2.Item3) : num2;
                                }
                            }
                            else
                            {
                                SavingInProgressState.MeasurementInProgress objTag = (SavingInProgressState.MeasurementInProgress) (object) this;
                                SavingInProgressState.MeasurementInProgress objTag2 = (SavingInProgressState.MeasurementInProgress) (object) objAsSavingInProgressState;
                                var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tag<MeasurementIdTag>>(comp, objTag._id, objTag2._id);
                                return num < 0 ? num : num <= 0 ? ((MeasurementData) objTag.Item2).CompareTo((object) ((MeasurementData) objTag2.Item2), comp) : num;
                            }
                        }
                        else
                        {
                            // Different cases: the rank difference again puts images ahead of
                            // measurements.
                            return objectType - objectType2;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }

                /// <summary>
                /// Builds a hash that agrees with Equals(object, IEqualityComparer). It starts from
                /// the case rank and folds in each field with the same mixing step: field hash +
                /// ((num &lt;&lt; 6) + (num &gt;&gt; 2)) minus a fixed constant.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return 0;
                    }

                    // Accumulator for the mixing steps. Each case resets it to its own rank before
                    // folding, so the two cases start from different seeds.
                    int num = 0;
                    SavingInProgressState.ImageSavingInProgress objTag;
                    if (this is ImageSavingInProgress)
                    {
                        objTag = (SavingInProgressState.ImageSavingInProgress) (object) this;
                        num = 0;
                        // Fields are folded from last to first. With num = 0 the shift terms
                        // vanish, so after this line num is the bytes' hash minus the constant.
                        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, objTag.Item3) + ((num << 6) + (num >> 2)) - 1640531527;
                        // The image id is mixed in next. The previous value is shifted and added,
                        // so the result depends on the order of the fields, not just on which
                        // fields are present.
                        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Tag<ImageIdTag>>(comp, objTag._id) + ((num << 6) + (num >> 2)) - 1640531527;
                        // The measurement data goes in last, hashed by its own structural method
                        // with the same comparer, so nested fields follow the same equality rules.
                        num = ((MeasurementData) objTag.Item1).GetHashCode(comp) + ((num << 6) + (num >> 2)) - 1640531527;
                        return num;
                    }

                    SavingInProgressState.MeasurementInProgress objTag2 = (SavingInProgressState.MeasurementInProgress) (object) this;
                    // Seed 1 is the measurement case's rank, which keeps it apart from the image
                    // case's seed 0.
                    num = 1;
                    // Again last field first: the measurement data is folded before the id.
                    num = ((MeasurementData) objTag2.Item2).GetHashCode(comp) + ((num << 6) + (num >> 2)) - 1640531527;
                    num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Tag<MeasurementIdTag>>(comp, objTag2._id) + ((num << 6) + (num >> 2)) - 1640531527;
                    return num;
                }

                /// <summary>
                /// Parameterless hash: uses the F# generic equality comparer so it matches the
                /// default structural equality.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Structural equality with a caller-supplied comparer: the cases must match, then
                /// every field must match, evaluated with &amp;&amp; so the first mismatch stops
                /// the checks.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return !(obj != null);
                    }

                    // The "as" test means a null or a value of an unrelated type returns false
                    // instead of throwing.
                    SavingInProgressState objAsSavingInProgressState = obj as SavingInProgressState;
                    if (objAsSavingInProgressState != null)
                    {
                        var objectType = this is MeasurementInProgress ? 1 : 0;
                        var objectType2 = objAsSavingInProgressState is MeasurementInProgress ? 1 : 0;
                        if (objectType == objectType2)
                        {
                            if (this is ImageSavingInProgress)
                            {
                                SavingInProgressState.ImageSavingInProgress objTag = (SavingInProgressState.ImageSavingInProgress) (object) this;
                                SavingInProgressState.ImageSavingInProgress objTag2 = (SavingInProgressState.ImageSavingInProgress) (object) objAsSavingInProgressState;
                                // For images, the measurement data is checked first, then the id,
                                // then the raw bytes. The bytes are compared by content under the
                                // comparer.
                                return objTag.Item1.Equals((object) objTag2.Item1, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Tag<ImageIdTag>>(comp, objTag._id, objTag2._id) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, objTag.Item3, objTag2.Item3);
                            }

                            SavingInProgressState.MeasurementInProgress objTag3 = (SavingInProgressState.MeasurementInProgress) (object) this;
                            SavingInProgressState.MeasurementInProgress objTag4 = (SavingInProgressState.MeasurementInProgress) (object) objAsSavingInProgressState;
                            // For measurements the id is checked before the data, so data equality
                            // is only evaluated for matching ids.
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Tag<MeasurementIdTag>>(comp, objTag3._id, objTag4._id) && ((MeasurementData) objTag3.Item2).Equals((object) objTag4.Item2, comp);
                        }

                        // Values of different cases are never equal, whatever their fields hold.
                        return false;
                    }

                    return false;
                }

                /// <summary>
                /// Typed equality used by IEquatable and by Equals(object). It checks the same
                /// fields in the same order as the comparer overload, but uses F#
                /// equivalence-relation equality instead of a supplied comparer.
                /// </summary>
                public bool Equals(SavingInProgressState obj)
                {
                    if (this == null)
                    {
                        return !(obj != null);
                    }

                    if (obj != null)
                    {
                        var objectType = this is MeasurementInProgress ? 1 : 0;
                        var objectType2 = obj is MeasurementInProgress ? 1 : 0;
                        if (objectType == objectType2)
                        {
                            if (this is ImageSavingInProgress)
                            {
                                SavingInProgressState.ImageSavingInProgress objTag = (SavingInProgressState.ImageSavingInProgress) (object) this;
                                SavingInProgressState.ImageSavingInProgress objTag2 = (SavingInProgressState.ImageSavingInProgress) (object) obj;
                                // The image fields are compared in the order data, id, bytes,
                                // matching the comparer-based overload so both forms agree on
                                // which values are equal.
                                return objTag.Item1.Equals(objTag2.Item1) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tag<ImageIdTag>>(objTag._id, objTag2._id) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(objTag.Item3, objTag2.Item3);
                            }

                            SavingInProgressState.MeasurementInProgress objTag3 = (SavingInProgressState.MeasurementInProgress) (object) this;
                            SavingInProgressState.MeasurementInProgress objTag4 = (SavingInProgressState.MeasurementInProgress) (object) obj;
                            // Measurement id first, then data, mirroring the ordering used in
                            // CompareTo.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tag<MeasurementIdTag>>(objTag3._id, objTag4._id) && objTag3.Item2.Equals(objTag4.Item2);
                        }

                        return false;
                    }

                    return false;
                }

                /// <summary>
                /// Delegates to the typed overload after an "as" test, so null and any non-state
                /// object are unequal.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    SavingInProgressState objAsSavingInProgressState = obj as SavingInProgressState;
                    if (objAsSavingInProgressState != null)
                    {
                        return this.Equals(objAsSavingInProgressState);
                    }

                    return false;
                }

                /// <summary>
                /// Case 0 of the union: an image save in progress, carrying the measurement it
                /// belongs to, its id and its raw bytes.
                /// </summary>
                [System.Serializable]
                internal class ImageSavingInProgress : SavingInProgressState
                {
                    /// <summary>
                    /// The measurement this image belongs to. It is compared before the image's own
                    /// id in CompareTo, so images group by measurement when sorted.
                    /// </summary>
                    internal readonly ExperimentSavingActor.MeasurementData item1;
                    internal readonly Tag<ImageIdTag> _id;
                    /// <summary>
                    /// Raw image bytes. Because the field is read-only but the array is not, its
                    /// contents can still change after construction, and any change alters this
                    /// value's hash and equality.
                    /// </summary>
                    internal readonly byte[] item3;

                    /// <summary>
                    /// The mapping attributes record union case 0 and field positions 0 to 2, which
                    /// is what F# printing and reflection use to show these properties as the
                    /// case's fields in order.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    internal ExperimentSavingActor.MeasurementData Item1 => this.item1;

                    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                    internal Tag<ImageIdTag> id => this._id;

                    [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                    internal byte[] Item3 => this.item3;

                    /// <summary>
                    /// Stores the three values as given, with no null or length checks.
                    /// </summary>
                    internal ImageSavingInProgress(ExperimentSavingActor.MeasurementData item1, Tag<ImageIdTag> _id, byte[] item3)
                    {
                        this.item1 = item1;
                        this._id = _id;
                        this.item3 = item3;
                    }
                }

                /// <summary>
                /// Case 1 of the union: a measurement save in progress, identified by a measurement
                /// id and carrying its data.
                /// </summary>
                [System.Serializable]
                internal class MeasurementInProgress : SavingInProgressState
                {
                    internal readonly Tag<MeasurementIdTag> _id;
                    internal readonly ExperimentSavingActor.MeasurementData item2;

                    /// <summary>
                    /// Mapped as case 1, field 0, matching the rank 1 used for this case in
                    /// comparisons and hashing.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    internal Tag<MeasurementIdTag> id => this._id;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    internal ExperimentSavingActor.MeasurementData Item2 => this.item2;

                    /// <summary>
                    /// Stores the id and data as given. Equality and ordering look at the id first,
                    /// then the data.
                    /// </summary>
                    internal MeasurementInProgress(Tag<MeasurementIdTag> _id, ExperimentSavingActor.MeasurementData item2)
                    {
                        this._id = _id;
                        this.item2 = item2;
                    }
                }
            }

            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            [Serializable]
            internal sealed partial class SnapshotState : IEquatable<SnapshotState>, IStructuralEquatable, IComparable<SnapshotState>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Backing value for expInfoSavingDone.
                /// </summary>
                internal bool qp;
                /// <summary>
                /// Backing value for savingInProgress. F# None, which is null at runtime, means no
                /// image or measurement save is under way.
                /// </summary>
                internal FSharpOption<ExperimentSavingActor.Private.SavingInProgressState> qq;
                /// <summary>
                /// Backing value for queuedMeasurements, an immutable F# list, so adding a
                /// measurement makes a new list rather than changing this one.
                /// </summary>
                internal FSharpList<MeasurementData> qr;
                internal bool qs;
                internal int qt;
                internal int qu;

                /// <summary>
                /// Field 0 of the record, exposed read-only from the mutable backing field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal bool expInfoSavingDone => this.qp;

                /// <summary>
                /// Field 1 of the record. A present value holds exactly one of the two union cases
                /// above.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal FSharpOption<SavingInProgressState> savingInProgress => this.qq;

                /// <summary>
                /// Field 2 of the record: the measurements held in this snapshot as an F# list.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal FSharpList<MeasurementData> queuedMeasurements => this.qr;
            }
        }
    }
}
