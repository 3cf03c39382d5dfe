/*
 * Supplies equality, hashing, ordering and text output for a timestamped measurement record and
 * for two closed sets of error values. Each error value carries an integer tag. Most cases are one
 * shared instance per tag, while the unknown-error case is a subclass with tag 7 that also carries
 * an integer item. Equality, hashing and comparison check the tag first and look at the item only
 * when both sides have tag 7. The measurement record compares its DateTime field bik first and its
 * field bil second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementTypes
    {
        public sealed partial class Measurement : IEquatable<Measurement>, IStructuralEquatable, IFormattable
        {
            /// <summary>
            /// Mixes the two fields in a fixed order, each step adding a constant and shifted
            /// copies of the running hash. Because hash starts at 0, the first step adds only the
            /// constant and the hash of bil. The comparer is used for bil but not for bik.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = -1640531527 + (bil.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (bik.GetHashCode() + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public sealed override int GetHashCode()
            {
                // Uses the generic equality comparer from the F# core library, so the
                // parameterless hash and the comparer-based hash agree.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                Measurement other = obj as Measurement;
                if (other != null)
                {
                    // The timestamp is checked first, so bil is compared only when the timestamps
                    // match.
                    if (DateTime.Equals(bik, other.bik))
                    {
                        return bil.Equals(other.bil, comp);
                    }
                    return false;
                }
                return false;
            }

            public string Stringify
            {
                get { return ToString(); }
            }

            public override string ToString()
            {
                // The text holds only the runtime type name and the timestamp, so two measurements
                // that differ only in bil print the same.
                return $"{GetType()}, timestamp = {bik}";
            }

            /// <summary>
            /// Ignores both the format and the provider and returns the same text as ToString().
            /// </summary>
            string IFormattable.ToString(string format, IFormatProvider formatProvider)
            {
                return ToString();
            }

            public bool Equals(Measurement obj)
            {
                if (obj != null)
                {
                    if (DateTime.Equals(bik, obj.bik))
                    {
                        // Unlike the comparer overload above, this uses the library's generic
                        // equality on bil rather than a caller-supplied comparer.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bil, obj.bil);
                    }
                    return false;
                }
                return false;
            }

            public sealed override bool Equals(object obj)
            {
                Measurement other = obj as Measurement;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }
        [Serializable]
        public class AcquireImageError : IEquatable<AcquireImageError>, IStructuralEquatable, IComparable<AcquireImageError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Each case is identified by this value: 0 to 6 for the fixed cases and 7 for
            /// UnknownError. Equality, hashing and ordering all rely on it.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// The fixed cases are created once and shared, so every read of one of these
            /// properties returns the same instance.
            /// </summary>
            public static AcquireImageError CameraDisabled { get; } = new AcquireImageError(0);
            public static AcquireImageError CameraInactive { get; } = new AcquireImageError(1);
            public static AcquireImageError ImageAlreadyBeingAcquired { get; } = new AcquireImageError(2);
            public static AcquireImageError CameraMoving { get; } = new AcquireImageError(3);
            public static AcquireImageError DoorOpen { get; } = new AcquireImageError(4);
            public static AcquireImageError CameraStartingUp { get; } = new AcquireImageError(5);
            public static AcquireImageError Timeout { get; } = new AcquireImageError(6);
            /// <summary>
            /// Each call allocates a new UnknownError, so two unknown errors with the same item are
            /// equal through Equals but are not the same reference.
            /// </summary>
            public static AcquireImageError NewUnknownError(int item) => new UnknownError(item);

            internal AcquireImageError(int tag)
            {
                _tag = tag;
            }

            public int Tag => _tag;

            public bool IsCameraDisabled => Tag == 0;
            public bool IsCameraInactive => Tag == 1;
            public bool IsImageAlreadyBeingAcquired => Tag == 2;
            public bool IsCameraMoving => Tag == 3;
            public bool IsDoorOpen => Tag == 4;
            public bool IsCameraStartingUp => Tag == 5;
            public bool IsTimeout => Tag == 6;
            public bool IsUnknownError => Tag == 7;

            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }

            /// <summary>
            /// Orders by tag first, so for example CameraDisabled (0) against Timeout (6) returns
            /// -6. A null argument returns 1, which places any value after null.
            /// </summary>
            public int CompareTo(AcquireImageError obj)
            {
                if (obj != null)
                {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        if (Tag == 7)
                        {
                            int thisItem = ((UnknownError)this).item;
                            int otherItem = ((UnknownError)obj).item;
                            // Subtracting the two comparison flags gives -1, 0 or 1. This avoids
                            // the overflow that subtracting two extreme item values could cause.
                            return (thisItem > otherItem ? 1 : 0) - (thisItem < otherItem ? 1 : 0);
                        }
                        return 0;
                    }
                    return thisTag - otherTag;
                }
                return 1;
            }

            public int CompareTo(object obj)
            {
                // A non-null argument of another type makes the cast throw an InvalidCastException
                // instead of returning a result.
                return CompareTo((AcquireImageError)obj);
            }

            /// <summary>
            /// The comparer is never consulted. The result matches the one-argument overload, and a
            /// null argument still returns 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                AcquireImageError other = (AcquireImageError)obj;
                if (other != null)
                {
                    int thisTag = _tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        if (Tag == 7)
                        {
                            int thisItem = ((UnknownError)this).item;
                            int otherItem = ((UnknownError)other).item;
                            return (thisItem > otherItem ? 1 : 0) - (thisItem < otherItem ? 1 : 0);
                        }
                        return 0;
                    }
                    return thisTag - otherTag;
                }
                return 1;
            }

            /// <summary>
            /// Fixed cases hash to their tag, so CameraDisabled hashes to 0. Unknown errors start
            /// from 7 and mix in the item. For item 5 the result is -1640531527 + 5 + 448 + 1,
            /// which is -1640531073.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (Tag == 7)
                {
                    UnknownError unknown = (UnknownError)this;
                    int hash = 7;
                    hash = -1640531527 + (unknown.item + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                return _tag;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                AcquireImageError other = obj as AcquireImageError;
                if (other != null)
                {
                    if (_tag == other._tag)
                    {
                        if (Tag == 7)
                        {
                            // Unknown errors are equal only when their items match, so
                            // NewUnknownError(3) equals another NewUnknownError(3) but not
                            // NewUnknownError(4).
                            return ((UnknownError)this).item == ((UnknownError)other).item;
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }

            public bool Equals(AcquireImageError obj)
            {
                if (obj != null)
                {
                    if (_tag == obj._tag)
                    {
                        if (Tag == 7)
                        {
                            return ((UnknownError)this).item == ((UnknownError)obj).item;
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }

            public sealed override bool Equals(object obj)
            {
                AcquireImageError other = obj as AcquireImageError;
                if (other != null)
                {
                    // Delegates to the typed overload so that both Equals paths give the same
                    // answer.
                    return Equals(other);
                }
                return false;
            }

            [Serializable]
            public class UnknownError : AcquireImageError
            {
                /// <summary>
                /// Holds the integer given to NewUnknownError. It is read directly by the base
                /// type's comparison, hashing and equality.
                /// </summary>
                internal readonly int item;

                /// <summary>
                /// Always passes tag 7 to the base constructor, so IsUnknownError is true for every
                /// instance of this class.
                /// </summary>
                internal UnknownError(int item) : base(7)
                {
                    this.item = item;
                }

                public int Item => item;
            }
        }
        [Serializable]
        public partial class PlateDlsError : IEquatable<PlateDlsError>, IStructuralEquatable, IComparable<PlateDlsError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Distinguishes the cases of this error set. The shared instances below use tags 0, 1,
            /// 2, 3, 4, 6 and 8.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// One instance exists per tag. The public properties return these shared objects
            /// instead of creating new ones.
            /// </summary>
            internal static readonly PlateDlsError _unique_Cancelled = new PlateDlsError(0);
            internal static readonly PlateDlsError _unique_StateSetError = new PlateDlsError(1);
            internal static readonly PlateDlsError _unique_DoorOpen = new PlateDlsError(2);
            internal static readonly PlateDlsError _unique_LockoutFailed = new PlateDlsError(3);
            internal static readonly PlateDlsError _unique_AutoAttenuationFailedError = new PlateDlsError(4);
            internal static readonly PlateDlsError _unique_StageMovedDuringCollection = new PlateDlsError(6);
            internal static readonly PlateDlsError _unique_StateChangedError = new PlateDlsError(8);

            internal PlateDlsError(int tag)
            {
                _tag = tag;
            }

            /// <summary>
            /// Each static property returns its shared instance, and the matching Is property tests
            /// the tag that instance was built with.
            /// </summary>
            public static PlateDlsError Cancelled => _unique_Cancelled;
            public bool IsCancelled => Tag == 0;
            public static PlateDlsError StateSetError => _unique_StateSetError;
            public bool IsStateSetError => Tag == 1;
            public static PlateDlsError DoorOpen => _unique_DoorOpen;
            public bool IsDoorOpen => Tag == 2;
        }
    }
}
