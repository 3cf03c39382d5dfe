/*
 * Defines the status values the saving actor reports after a database write: an image saved along
 * with measurement data, a measurement saved, or an error wrapping an exception. Each case passes
 * its own tag number (1, 2 or 3) to the base constructor. Both equality methods compare tags first
 * and then only the fields of the matching case. One method uses a supplied comparer and the other
 * uses default generic equality.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using TORRETO.TouchPersistence.Persistence;
using static TORRETO.TouchPersistence.Persistence.ObjectId;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ExperimentSavingActor
    {
        internal static partial class Private
        {
            internal partial class DatabaseStatus : IEquatable<DatabaseStatus>, IStructuralEquatable
            {
                /// <summary>
                /// Structural equality: the supplied comparer is used for the ids and is also
                /// passed on to the measurement data, so a custom comparer reaches nested values
                /// too.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    // A non-status object, or a status of another case, is unequal before any
                    // field is read.
                    if (!(obj is DatabaseStatus other) || _tag != other._tag)
                        return false;

                    switch (this)
                    {
                        case SavingImageDone imageDone:
                            // The cast cannot fail once the tags match, as long as each tag number
                            // belongs to a single case, as 1, 2 and 3 do here.
                            var otherImageDone = (SavingImageDone)other;
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, imageDone._id, otherImageDone._id)
                                && imageDone._meas.Equals(otherImageDone._meas, comp);
                        case SavingMeasurementDone measurementDone:
                            var otherMeasurementDone = (SavingMeasurementDone)other;
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, measurementDone._id, otherMeasurementDone._id);
                        case SavingError error:
                            var otherError = (SavingError)other;
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, error.item, otherError.item);
                        // For a tag not handled above no fields are compared, so equal tags alone
                        // make the values equal.
                        default:
                            return true;
                    }
                }

                /// <summary>
                /// Same case-by-case rule as the comparer overload, but using F#
                /// equivalence-relation equality, under which a floating NaN counts as equal to
                /// itself.
                /// </summary>
                public bool Equals(DatabaseStatus obj)
                {
                    // A null argument gives false rather than an exception.
                    if (obj == null || _tag != obj._tag)
                        return false;

                    switch (this)
                    {
                        case SavingImageDone imageDone:
                            var otherImageDone = (SavingImageDone)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(imageDone._id, otherImageDone._id)
                                && imageDone._meas.Equals(otherImageDone._meas);
                        case SavingMeasurementDone measurementDone:
                            var otherMeasurementDone = (SavingMeasurementDone)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(measurementDone._id, otherMeasurementDone._id);
                        case SavingError error:
                            var otherError = (SavingError)obj;
                            // Errors compare their exception values with generic equality, so a
                            // match depends on that exception type's own Equals.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(error.item, otherError.item);
                        default:
                            return true;
                    }
                }

                /// <summary>
                /// Sealed so no case can redefine it; it routes to the typed overload, so object
                /// and typed comparisons always agree.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    return obj is DatabaseStatus other && Equals(other);
                }

                [Serializable]
                internal class SavingImageDone : DatabaseStatus
                {
                    internal readonly Tag<Image.ImageIdTag> _id;
                    internal readonly MeasurementData _meas;

                    /// <summary>
                    /// Tag 1: both the image id and the measurement data take part in equality.
                    /// </summary>
                    internal SavingImageDone(Tag<Image.ImageIdTag> id, MeasurementData meas) : base(1)
                    {
                        _id = id;
                        _meas = meas;
                    }

                    /// <summary>
                    /// Read-only accessors; the equality code reads the underlying fields directly.
                    /// </summary>
                    internal Tag<Image.ImageIdTag> id => _id;

                    internal MeasurementData meas => _meas;
                }

                [Serializable]
                internal class SavingMeasurementDone : DatabaseStatus
                {
                    internal readonly Tag<Measurement.MeasurementIdTag> _id;

                    /// <summary>
                    /// Tag 2: only the measurement id takes part in equality.
                    /// </summary>
                    internal SavingMeasurementDone(Tag<Measurement.MeasurementIdTag> id) : base(2)
                    {
                        _id = id;
                    }

                    internal Tag<Measurement.MeasurementIdTag> id => _id;
                }

                [Serializable]
                internal class SavingError : DatabaseStatus
                {
                    internal readonly Exception item;

                    /// <summary>
                    /// Tag 3: the exception is stored exactly as given and is the only field
                    /// compared.
                    /// </summary>
                    internal SavingError(Exception item) : base(3)
                    {
                        this.item = item;
                    }

                    internal Exception Item => item;
                }
            }
        }
    }
}
