/*
 * Defines two internal message types with tag-based equality, ordering and hashing, built on
 * FSharp.Core's LanguagePrimitives comparers. InternalMsg has two cases. One is a shared
 * payload-free instance meaning "save a measurement if available". The other carries
 * RequestSavingMeasurementData. Every comparison first orders by Tag and only then looks at the
 * payload. DatabaseStatus stores its case number in _tag, and its hash dispatches on that number,
 * casting to the matching case type. A proxy exposes the exception held by a FailedToSave event
 * through Item.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.TouchPersistence.Persistence.Image;
using static TORRETO.TouchPersistence.Persistence.Measurement;
using static TORRETO.TouchPersistence.Persistence.ObjectId;

namespace TORRETO.Dynamo.Management.Storage;

public static partial class ExperimentSavingActor
{
    internal static partial class Private
    {
        internal partial class Evt
        {
            internal partial class FailedToSaveProxy
            {
                /// <summary>
                /// Wraps the FailedToSave event so that its exception is available through the Item
                /// property.
                /// </summary>
                public FailedToSaveProxy(FailedToSave obj)
                {
                    _obj = obj;
                }

                public Exception Item => _obj.item;
            }
        }

        /// <summary>
        /// Tag is 0 for SaveMeasurementIfAvailable and 1 for RequestSavingMeasurement. That number
        /// drives ToString, ordering, equality and hashing.
        /// </summary>
        [Serializable]
        internal abstract class InternalMsg :
            IEquatable<InternalMsg>, IStructuralEquatable, IComparable<InternalMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Shared instance for the payload-free case. Equality goes by Tag, so any other
            /// SaveMeasurementIfAvailableCase instance still equals it.
            /// </summary>
            internal static readonly InternalMsg saveMeasurementIfAvailable = new SaveMeasurementIfAvailableCase();

            internal InternalMsg()
            {
            }

            internal static InternalMsg SaveMeasurementIfAvailable => saveMeasurementIfAvailable;

            internal bool IsSaveMeasurementIfAvailable => this is SaveMeasurementIfAvailableCase;

            internal static InternalMsg NewRequestSavingMeasurement(RequestSavingMeasurementData item)
            {
                return new RequestSavingMeasurement(item);
            }

            internal bool IsRequestSavingMeasurement => this is RequestSavingMeasurement;

            /// <summary>
            /// Tag is derived from the runtime type rather than stored, so a new case added here
            /// would need its own number.
            /// </summary>
            internal int Tag => this is RequestSavingMeasurement ? 1 : 0;

            public override string ToString()
            {
                return this is RequestSavingMeasurement request
                    ? $"RequestSavingMeasurement {request.item}"
                    : "SaveMeasurementIfAvailable";
            }

            public int CompareTo(InternalMsg obj)
            {
                // The F# generic comparer lets the payload be compared structurally rather than by
                // reference.
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // A non-null argument that is not an InternalMsg makes this cast throw
                // InvalidCastException. A null argument passes the cast and then compares as 1.
                return CompareTo((InternalMsg)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (InternalMsg)obj;
                return CompareTo(other, comp);
            }

            private int CompareTo(InternalMsg other, IComparer comp)
            {
                // Any instance sorts after null.
                if (other == null)
                {
                    return 1;
                }

                int thisTag = Tag;
                int otherTag = other.Tag;
                if (thisTag != otherTag)
                {
                    // For example, SaveMeasurementIfAvailable against a request gives 0 - 1 = -1,
                    // so the payload-free case always sorts first.
                    return thisTag - otherTag;
                }

                if (this is RequestSavingMeasurement self)
                {
                    // This cast is safe because equal tags mean both values are the same case.
                    var request = (RequestSavingMeasurement)other;
                    return self.item.CompareTo((object)request.item, comp);
                }

                return 0;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is RequestSavingMeasurement self)
                {
                    int hash = 1;
                    // Trace: hash starts at 1, and (1 << 6) + (1 >> 2) = 64, so the result is
                    // -1640531527 + itemHash + 64.
                    hash = -1640531527 + (self.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                // Every payload-free instance hashes to 0, which matches Equals treating all of
                // them as equal.
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as InternalMsg;
                // A null argument or a different case returns false before any payload is
                // inspected.
                if (other == null || Tag != other.Tag)
                {
                    return false;
                }

                if (this is RequestSavingMeasurement self)
                {
                    var request = (RequestSavingMeasurement)other;
                    return self.item.Equals((object)request.item, comp);
                }

                return true;
            }

            public bool Equals(InternalMsg obj)
            {
                if (obj == null || Tag != obj.Tag)
                {
                    return false;
                }

                if (this is RequestSavingMeasurement self)
                {
                    var request = (RequestSavingMeasurement)obj;
                    // Uses the payload's own Equals, not a supplied comparer, unlike the
                    // structural overload above.
                    return self.item.Equals(request.item);
                }

                return true;
            }

            public sealed override bool Equals(object obj)
            {
                // Null and non-InternalMsg arguments fail the pattern and give false.
                return obj is InternalMsg other && Equals(other);
            }

            [Serializable]
            internal class SaveMeasurementIfAvailableCase : InternalMsg
            {
                internal SaveMeasurementIfAvailableCase()
                {
                }
            }

            [Serializable]
            internal class RequestSavingMeasurement : InternalMsg
            {
                internal readonly RequestSavingMeasurementData item;

                internal RequestSavingMeasurement(RequestSavingMeasurementData item)
                {
                    this.item = item;
                }

                internal RequestSavingMeasurementData Item => item;
            }
        }

        [Serializable]
        internal partial class DatabaseStatus : IEquatable<DatabaseStatus>, IStructuralEquatable
        {
            /// <summary>
            /// Case number, checked by the Is* properties and by GetHashCode. GetHashCode casts to
            /// SavingImageDone, SavingMeasurementDone or SavingError for tags 1, 2 and 3, so the
            /// stored number must match the runtime type.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// Shared instance for case 0, the only case built directly with the base constructor
            /// here.
            /// </summary>
            internal static readonly DatabaseStatus savingExperimentInfoDone = new DatabaseStatus(0);

            internal DatabaseStatus(int tag)
            {
                _tag = tag;
            }

            internal static DatabaseStatus SavingExperimentInfoDone => savingExperimentInfoDone;

            internal bool IsSavingExperimentInfoDone => Tag == 0;

            internal static DatabaseStatus NewSavingImageDone(Tag<ImageIdTag> id, MeasurementData meas)
            {
                return new SavingImageDone(id, meas);
            }

            internal bool IsSavingImageDone => Tag == 1;

            internal static DatabaseStatus NewSavingMeasurementDone(Tag<MeasurementIdTag> id)
            {
                return new SavingMeasurementDone(id);
            }

            internal bool IsSavingMeasurementDone => Tag == 2;

            internal static DatabaseStatus NewSavingError(Exception item)
            {
                return new SavingError(item);
            }

            internal bool IsSavingError => Tag == 3;

            internal int Tag => _tag;

            public override string ToString()
            {
                // Matches on runtime type, not _tag. Any value that is not one of the three
                // payload cases prints as "SavingExperimentInfoDone".
                return this switch
                {
                    SavingImageDone imageDone => $"SavingImageDone ({imageDone._id}, {imageDone._meas})",
                    SavingMeasurementDone measurementDone => $"SavingMeasurementDone {measurementDone._id}",
                    SavingError error => $"SavingError {error.item}",
                    _ => "SavingExperimentInfoDone"
                };
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash;
                switch (Tag)
                {
                    case 1:
                    {
                        var imageDone = (SavingImageDone)this;
                        hash = 1;
                        // The measurement is mixed in first and the id second, each step folding
                        // in the previous hash. Seed 1 contributes 64 to the first step.
                        hash = -1640531527 + (imageDone._meas.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 +
                               (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, imageDone._id) +
                                ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    case 2:
                    {
                        var measurementDone = (SavingMeasurementDone)this;
                        hash = 2;
                        // Seed 2 gives (2 << 6) + (2 >> 2) = 128 before the id hash is added.
                        hash = -1640531527 +
                               (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, measurementDone._id) +
                                ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    case 3:
                    {
                        var error = (SavingError)this;
                        hash = 3;
                        // Seed 3 gives (3 << 6) + (3 >> 2) = 192 + 0 = 192 before the exception
                        // hash is added.
                        hash = -1640531527 +
                               (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, error.item) +
                                ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    default:
                        // Tag 0 hashes to 0. Any tag outside 1 to 3 hashes to its own value.
                        return _tag;
                }
            }

            public sealed override int GetHashCode()
            {
                // The parameterless overload uses the F# generic equality comparer for the payload
                // fields.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
